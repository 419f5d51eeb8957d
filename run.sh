#!/bin/bash
# Builds, starts and tests the two programs under mono (see README.md).
#   ./run.sh build    builds everything into bin/ (tests into tests/.../bin)
#   ./run.sh tray     PhotoSeeService stand-in + PhotoBridgeTray, in a private network
#   ./run.sh select   PhotoSeeService stand-in + SelectPhotoFolder, in a private network
#   ./run.sh test     builds, then runs the tests in a private network under Xvfb
# Without a DISPLAY, an Xvfb of its own is started. Needs root for the private network.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The browser stand-in (see stubs/xdg-open), under its own name and under the address the tray's
# web link opens, which is the name mono 6.8 runs.
export OPENED_ADDRESSES=/tmp/opened-addresses.txt
export PATH="$PWD/bin/browser:$PWD/stubs:$PATH"
mkdir -p "bin/browser/http:" && ln -sf ../../../stubs/xdg-open "bin/browser/http:/photo.example"

in_private_network() {
    # Stand-in for the network around the programs: a veth pair of two documentation-range
    # addresses in a network namespace of this run; 192.0.2.10 is listed last and holds the
    # default route, so broadcasts leave from it and stay on this machine.
    unshare -n bash -c '
        ip link set lo up
        ip link add pb0 type veth peer name pb1
        ip addr add 192.0.2.11/24 dev pb1
        ip addr add 192.0.2.10/24 dev pb0
        ip link set pb1 up
        ip link set pb0 up
        ip route add default dev pb0
        exec "$@"' in_private_network "$@"
}

with_display() {
    if [ -z "$DISPLAY" ]; then
        Xvfb :77 -screen 0 1024x768x24 >/dev/null 2>&1 &
        trap "kill $! 2>/dev/null" EXIT
        export DISPLAY=:77
        sleep 1
    fi
}

case "$1" in
build)
    dotnet build PhotoTools.sln -nologo -v q
    ;;
tray|select)
    with_display
    program=PhotoBridgeTray
    [ "$1" = select ] && program=SelectPhotoFolder
    in_private_network bash -c "mono bin/PhotoSeeService.exe & service=\$!; sleep 1; mono bin/$program.exe; kill \$service"
    ;;
test)
    "$0" build
    with_display
    runner=$(ls -d ~/.nuget/packages/xunit.runner.console/*/tools/net48 | tail -1)
    in_private_network mono "$runner/xunit.console.exe" tests/PhotoTools.Tests/bin/Debug/net48/PhotoTools.Tests.dll -parallel none -noshadow -noappdomain | tee /tmp/photo-tests.log
    # The closing line in the form CI reads: "tests: N passed, N failed".
    sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' /tmp/photo-tests.log |
        awk '{ print "tests: " ($1 - $2 - $3) " passed, " ($2 + $3) " failed"; exit ($2 + $3 > 0) }'
    ;;
*)
    sed -n '2,8p' "$0"
    exit 2
    ;;
esac
