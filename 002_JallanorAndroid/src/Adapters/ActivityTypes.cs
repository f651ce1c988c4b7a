namespace Jallanor.Android.Adapters
{
    /// <summary>
    /// Request codes of the activities the adapters start for a result.
    /// </summary>
    public enum ActivityTypes
    {
        GameView = 1
    }
}
