/*
 * Pairs a contest's prize list with its rules text.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models
{
    public class ContestPrizeRules
    {
        public IEnumerable<ContestPrize> Prizes { get; set; }

        public string Rules { get; set; }
    }
}
