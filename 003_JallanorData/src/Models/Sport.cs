/*
 * A sport with its id, name and optional latest season id.
 */
namespace Jallanor.Data.Models
{
    public class Sport
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public int? LatestSeasonId { get; set; }
    }
}
