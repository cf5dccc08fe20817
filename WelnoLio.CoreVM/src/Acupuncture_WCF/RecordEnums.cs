namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>Read and write privilege of a record (XReadPrvg, XWritePrvg).</summary>
    public enum Prvg
    {
        Guest = 2,
        Master = 7
    }

    /// <summary>Values of a record's XCurrent field.</summary>
    public enum Current
    {
        Cur = 1
    }

    /// <summary>Values of a record's XStatus field.</summary>
    public enum Status
    {
        Ready = 2
    }
}
