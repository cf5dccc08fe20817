using System;

namespace Com.Torvilio.MDGlobal
{
    /// <summary>
    /// Values of a record's XStatus field: a new record starts Actived (2); a record read as a
    /// header only has HeaderOnly (1000) added to its stored status.
    /// </summary>
    public enum RecordStatusEnum
    {
        Actived = 2,
        HeaderOnly = 1000
    }
}
