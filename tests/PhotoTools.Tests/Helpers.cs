/*
 * Shared test helpers. Env finds the test folder and its setting.ini, starts PhotoSeeService under
 * mono and waits until it listens, reaches non-public fields and methods by reflection, and pumps
 * the Windows Forms message loop until a condition holds. Parallel runs are turned off because the
 * tests share the files of one folder and use fixed ports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoTools.Tests
{
    /// <summary>Files beside the programs (here: the test folder) and the service stand-in.</summary>
    static class Env
    {
        public static readonly string Dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static readonly string Setting = Dir + "\\setting.ini";

        /// <summary>Starts the service stand-in on the settings of folder (default: beside it).</summary>
        public static Process StartService(string folder = null)
        {
            string args = "\"" + Path.Combine(Dir, "PhotoSeeService.exe") + "\"" + (folder == null ? "" : " \"" + folder + "\"");
            Process service = Process.Start(new ProcessStartInfo("mono", args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The service prints this line only after its HttpListener has started, so once it is
            // read, HTTP requests to it are accepted.
            Assert.StartsWith("PhotoSeeService listening", service.StandardOutput.ReadLine());
            return service;
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }

        /// <summary>
        /// The caller names the declaring type, because a lookup on the runtime type does not find
        /// private fields that a base class declares.
        /// </summary>
        public static void SetField(object target, Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Only instance methods are found, and an overloaded name makes GetMethod throw.
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>Runs the message loop until done() or the time is up.</summary>
        public static bool Pump(Func<bool> done, int seconds)
        {
            // Polls every 50 ms and checks done() once more at the end, so a condition met right
            // at the deadline still counts; 20 seconds is about 400 rounds.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return done();
        }
    }
}
