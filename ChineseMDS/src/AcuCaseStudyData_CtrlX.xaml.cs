/*
 * Holds the control's Loaded handler, whose body is empty, so loading runs no extra code here.
 */
using Com.Torvilio.Acupuncture_WCF;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    public partial class AcuCaseStudyData_CtrlX
    {
        private void AcuCaseStudyData_CtrlX_Loaded(object sender, EventArgs e)
        {

        }
    }
}
