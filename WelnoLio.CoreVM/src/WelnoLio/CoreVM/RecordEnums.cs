namespace WelnoLio.CoreVM
{
    /// <summary>Read and write privilege of a record (XReadPrvg, XWritePrvg).</summary>
    public enum MRGPrvgType
    {
        Guest = 2,
        Developer = 7
    }

    /// <summary>Status of a record (XStatus); a new record waits for approval.</summary>
    public enum MRGStatusType
    {
        WaitingApproval = 2
    }
}
