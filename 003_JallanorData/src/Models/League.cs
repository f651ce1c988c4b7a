/*
 * A league within a sport; LatestSeasonId is nullable and may hold no season.
 */
namespace Jallanor.Data.Models
{
    public class League
    {
        public int Id { get; set; }
        public int SportId { get; set; }
        public string Name { get; set; }
        public int? LatestSeasonId { get; set; }
    }
}
