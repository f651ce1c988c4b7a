/*
 * One game as shown inside a contest: both teams, the final result, the current user's prediction,
 * the crowd and Vegas lines and the venue, with Sport and League taken from the V2 enums.
 */
using System;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Models
{
    public class ContestGame
    {
        public int Id { get; set; }

        public string Label { get; set; }

        public SportType Sport { get; set; }

        public GameLeague League { get; set; }

        public ContestTeam TeamA { get; set; }

        public ContestTeam TeamB { get; set; }

        public DateTime ScheduledDateTime { get; set; }

        public ContestGameResult Result { get; set; }

        public ContestUserPrediction UserPrediction { get; set; }

        public CrowdsLine CrowdsLine { get; set; }

        public VegasLine VegasLine { get; set; }

        public Venue Venue { get; set; }

        public bool IsPressed { get; set; }
    }
}
