/*
 * Plain data holder pairing a header string with content text.
 */
namespace Jallanor.Data
{
    public class LeaderboardMessage
    {
        public string Header { get; set; }
        public string Content { get; set; }
    }
}
