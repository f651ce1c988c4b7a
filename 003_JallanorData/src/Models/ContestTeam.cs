/*
 * A team as it appears in a contest game, with full, short and alias names.
 */
namespace Jallanor.Data.Models
{
    public class ContestTeam
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string Alias { get; set; }
    }
}
