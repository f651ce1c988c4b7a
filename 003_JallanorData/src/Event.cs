/*
 * Plain data record for one event; GameId and Confidence are nullable, so an event may have no
 * game and no confidence value.
 */
using System;

namespace Jallanor.Data
{
    public class Event
    {
        public int Id { get; set; }
        public EventType EventType { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public DateTimeOffset OccurredOn { get; set; }
        public string Metadata { get; set; }
        public bool IsGlobal { get; set; }
        public int? GameId { get; set; }
        public string Rationale { get; set; }
        public float? Confidence { get; set; }
    }
}
