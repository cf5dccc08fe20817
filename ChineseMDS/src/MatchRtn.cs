/*
 * Declares MatchRtn, an enumeration with three members: Next, Continue and DoNothing.
 */
using System.Windows;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Media;
using System.Windows.Media.Animation;

namespace ChineseMDS
{
    public enum MatchRtn
    {
        Next,Continue,DoNothing
    }
}
