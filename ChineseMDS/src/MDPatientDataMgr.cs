/*
 * Static access to patients: Init aliases the list held by BPXMDPatientMgr. FindMDPatient returns
 * the first patient with the given IDX and stores it in aXMDPatient.
 */
using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class MDPatientDataMgr
    {
        public static ObservableCollection<Com.Torvilio.Patient_WCF.XMDPatient> aXMDPatientList;
        public static string ServiceError = "";
        public static Com.Torvilio.Patient_WCF.XMDPatient aXMDPatient = null;

        public MDPatientDataMgr()
        {
        }

        public static void Init() {

            aXMDPatientList = WelnoLio.CoreBT.BPXMDPatientMgr.aXMDPatientList;

        }

        /// <summary>
        /// Init must run first; before it runs, aXMDPatientList is null and the foreach throws.
        /// </summary>
        public static Com.Torvilio.Patient_WCF.XMDPatient FindMDPatient(int IDX)
        {
            foreach (Com.Torvilio.Patient_WCF.XMDPatient o in aXMDPatientList)
            {
                if (o.IDX == IDX)
                {
                    aXMDPatient = o;
                    return o;
                }
            }
            return null;
        }

    }
}
