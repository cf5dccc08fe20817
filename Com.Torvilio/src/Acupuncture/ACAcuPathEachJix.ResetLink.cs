/*
 * Walks the linked chain from this node through next and, for each node, passes nine of its text
 * fields one at a time to Helper.RemoveLink and then Helper.SetLink with aList. The fields go by
 * reference, so the helpers may reassign the stored strings. JixName, JixPictureFile and
 * JixVideoFile are not passed to the helpers.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
    public partial class ACAcuPathEachJix
    {
        public void ResetLink(List<SubjectXX> aList)
        {
            // The loop ends when next is null, so a lone node handles only itself.
            for (ACAcuPathEachJix X = this; X != null; X = X.next)
            {
                Helper.RemoveLink(ref X.JixCirculate);
                Helper.SetLink(ref X.JixCirculate, aList);
                Helper.RemoveLink(ref X.JixBasePoint);
                Helper.SetLink(ref X.JixBasePoint, aList);
                Helper.RemoveLink(ref X.JixJoinPoint);
                Helper.SetLink(ref X.JixJoinPoint, aList);
                Helper.RemoveLink(ref X.JixFootNote);
                Helper.SetLink(ref X.JixFootNote, aList);
                Helper.RemoveLink(ref X.JixExplain);
                Helper.SetLink(ref X.JixExplain, aList);
                Helper.RemoveLink(ref X.JixSymptom);
                Helper.SetLink(ref X.JixSymptom, aList);
                Helper.RemoveLink(ref X.JixFootNote2);
                Helper.SetLink(ref X.JixFootNote2, aList);
                Helper.RemoveLink(ref X.JixExplain2);
                Helper.SetLink(ref X.JixExplain2, aList);
                Helper.RemoveLink(ref X.JixNote);
                Helper.SetLink(ref X.JixNote, aList);
            }
        }
    }
}
