/*
 * Carries a drawer view, its slide offset and a new drawer state as event data.
 */
using System;
using Android.Views;
using Android.Widget;

namespace Jallanor.Android.Helpers{
    public class ActionBarDrawerEventArgs : EventArgs{
	    
	    public View DrawerView { get; set; }
	    public float SlideOffset { get; set; }
	    public int NewState { get; set; }
    }
}
