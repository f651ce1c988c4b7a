/*
 * A conference groups numbered rounds, and each round lists its games.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models
{
    public class Conference
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public IEnumerable<ConferenceRound> Rounds { get; set; }
    }
}
