/*
 * Bundles one detailed contest with the games that belong to it.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models
{
    public class ContestDetailGames
    {
        public DetailedContest ContestDetails { get; set; }

        public IEnumerable<ContestGame> Games { get; set; }
    }
}
