using System.Windows;
using System.Runtime.CompilerServices;
using ChineseMDCore;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Media;
using System.Windows.Media.Animation;
using ChineseMD.Component;
using static ChineseMDS.XMDHelper;
using static ChineseMDCore.XGlobal;

namespace ChineseMDS
{
    public enum MatchRtn
    {
        /// <summary>
        /// Next is 0 and so the default of an unset MatchRtn.
        /// </summary>
        Next,Continue,DoNothing
    }
}
