/*
 * Plain data holder: its properties have no logic or validation, and the visit date stays unparsed
 * text.
 */
namespace ChineseMDS
{
    public class LVCURELISTDATA
    {
        public int ID { get; set; }
        public string VisitDate { get; set; }   // 就診日期
        public int Seq { get; set; }
        public string History { get; set; }
        public int IDX { get; set; }
    }
}
