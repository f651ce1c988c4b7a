/*
 * One round within a conference, numbered by RoundNumber and holding its games.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models
{
    public class ConferenceRound
    {
        public int Id { get; set; }

        public int RoundNumber { get; set; }

        public string Title { get; set; }

        public IEnumerable<Game> Games { get; set; }
    }
}
