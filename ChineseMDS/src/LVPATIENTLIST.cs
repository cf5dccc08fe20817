/*
 * Two plain property bags for list rows: one holds a patient's ID, name, sex, age and IDX, the
 * other holds one visit's date, sequence, tongue, pulse and history text with an ID and IDX.
 */
using System;

namespace ChineseMDS
{
    public class LVPATIENTLISTDATA
    {
        public Int32 ID { set; get; }

        public String Name { set; get; }

        public String Sex { set; get; }

        public Int32 Age { set; get; }

        public Int32 IDX { set; get; }
    }

    public class LVPATIENTCURELISTDATA
    {
        public Int32 ID { set; get; }

        public String VisitDate { set; get; }

        public Int32 Seq { set; get; }

        public String Tongue { set; get; }

        public String Pulse { set; get; }

        public String History { set; get; }

        public Int32 IDX { set; get; }
    }
}
