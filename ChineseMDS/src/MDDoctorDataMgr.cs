/*
 * Static access to doctors: Init aliases the list held by BPXMDDoctorMgr. FindMDDoctor returns the
 * first doctor with the given IDX and stores it in aXMDDoctor.
 */
using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class MDDoctorDataMgr
    {
        public static ObservableCollection<Com.Torvilio.Patient_WCF.XMDDoctor> aXMDDoctorList;
        public static string ServiceError = "";
        public static Com.Torvilio.Patient_WCF.XMDDoctor aXMDDoctor = null;

        public MDDoctorDataMgr()
        {
        }

        public static void Init() {
            aXMDDoctorList = WelnoLio.CoreBT.BPXMDDoctorMgr.aXMDDoctorList;
        }
        /// <summary>
        /// Init must run first; before it runs, aXMDDoctorList is null and the foreach throws.
        /// </summary>
        public static Com.Torvilio.Patient_WCF.XMDDoctor FindMDDoctor(int IDX)
        {
            foreach (Com.Torvilio.Patient_WCF.XMDDoctor o in aXMDDoctorList)
            {
                if (o.IDX == IDX)
                {
                    aXMDDoctor = o;
                    return o;
                }
            }
            return null;
        }

    }
}
