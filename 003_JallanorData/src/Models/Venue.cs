/*
 * Where a game is played, identified by a string VenueId with name, address, city and country.
 */
namespace Jallanor.Data.Models
{
    public class Venue
    { // an actual venue (stadium/arena).
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Name { get; set; }
        public string VenueId { get; set; }
    }
}
