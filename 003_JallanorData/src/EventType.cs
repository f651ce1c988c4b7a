/*
 * Event kinds; ContestEnd is implicitly 0 and GameEnd 1.
 */
namespace Jallanor.Data
{
    public enum EventType
    {
        ContestEnd,
        GameEnd
    }
}
