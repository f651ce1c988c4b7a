/*
 * A scheduled game with its teams, venue, week, result, Vegas line and the prediction summary.
 * Each of its Predictions can point back to a Game, so a loaded object graph can contain cycles.
 */
using System;
using System.Collections.Generic;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Models
{
    public class Game
    {
        public int Id { get; set; }

        public int SeasonId { get; set; }

        public DateTime DateTime { get; set; }

        public IEnumerable<Prediction> Predictions { get; set; }

        public Team TeamA { get; set; }

        public Team TeamB { get; set; }

        public Venue Venue { get; set; }

        public int Week { get; set; }

        public PredictionResult PredictionsSummary { get; set; }

        public GameResult Result { get; set; }

        public VegasResult VegasLine { get; set; }

        public SportType Sport { get; set; }

        public GameLeague League { get; set; }
    }
}
