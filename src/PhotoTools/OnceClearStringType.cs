/*
 * Fixed marker strings; LogTool treats a ClearIt message as a clear request.
 */
namespace PhotoTools
{
    public static class OnceClearStringType
    {
        public static readonly string ClearIt = "CLEAR";
        public static readonly string BroadcastFailed = "BroadcastFailed";
    }
}
