using System;



using System.ServiceModel;

using Com.Torvilio.Acupuncture;
using Com.Torvilio.XHelper;
namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
    }
}
