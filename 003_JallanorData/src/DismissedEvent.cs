/*
 * Plain data record pairing an event id and user id with a global flag.
 */
namespace Jallanor.Data
{
    public class DismissedEvent
    {
        public int EventId { get; set; }
        public bool IsGlobal { get; set; }
        public int UserId { get; set; }
    }
}
