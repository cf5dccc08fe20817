
namespace ChineseMDS
{
    /// <summary>
    /// Levels of the prescription data, as PrescriptionData_Ctrl and its pages number them:
    /// 0 chapter, 1 section, 2 prescription.
    /// </summary>
    public enum XPrescriptionLevel
    {
        cChapter = 0,
        cSection = 1,
        cPrescrip = 2
    }
}
