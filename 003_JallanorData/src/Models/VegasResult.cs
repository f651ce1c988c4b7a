/*
 * Spreads and OU for a game, held as decimal.
 */
namespace Jallanor.Data.Models
{
    public class VegasResult
    {
        public decimal TeamASpread { get; set; }
        public decimal TeamBSpread { get; set; }
        public decimal OU { get; set; }
    }
}
