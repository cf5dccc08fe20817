namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>Read and write privilege that a new record gets (XReadPrvg, XWritePrvg).</summary>
    public enum PrvgType
    {
        Group = 2,
        ALL = 6
    }

    /// <summary>Values of a record's XCurrent field.</summary>
    public enum CurrentType
    {
        Current = 1
    }

    /// <summary>Values of a record's XStatus field; a new record starts CheckIn.</summary>
    public enum StatusType
    {
        CheckIn = 2
    }
}
