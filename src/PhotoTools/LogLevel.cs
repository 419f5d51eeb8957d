using System;


namespace PhotoTools
{
    #region Enum
    /// <summary>
    /// The values are numbered 0 to 6 in declaration order; inserting a member shifts every later
    /// level's number.
    /// </summary>
    internal enum LogLevel
    {
        /// <summary>
        /// Level 0 - Normal/Status information
        /// </summary>
        NormalLevel = 0,

        /// <summary>
        /// Level 1 - Warning Message
        /// </summary>
        WarningLevel,

        /// <summary>
        /// Level 2 - Error Message
        /// </summary>
        ErrorLevel,

        /// <summary>
        /// Level 3 - Special Information Used in Debugging
        /// </summary>
        SpecialLevel,

        /// <summary>
        /// Level 4 - Record once and won't be recorded repeatedly until response.
        /// </summary>
        RecordOnceLevel,

        /// <summary>
        /// Level 5 - Record broadcast data
        /// </summary>
        BroadcastLevel,

        /// <summary>
        /// Level 6 - Debug Level
        /// </summary>
        DebugLevel
    }

    #endregion
}
