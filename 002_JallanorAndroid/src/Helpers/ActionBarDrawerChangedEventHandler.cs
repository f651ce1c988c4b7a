/*
 * Declares the delegate type for handlers of action-bar drawer change events.
 */
namespace Jallanor.Android.Helpers
{
    public delegate void ActionBarDrawerChangedEventHandler(object sender, ActionBarDrawerEventArgs e);
}
