/*
 * Top of a titled tree: Tournament, then Conferences, Rounds and Games.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models
{
    public class Tournament
    {
        public string Title { get; set; }

        public IEnumerable<Conference> Conferences { get; set; }
    }
}
