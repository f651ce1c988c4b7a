/*
 * Lists predictions, picking one of two row layouts by whether team B's predicted score beats team
 * A's. Each row shows aliases, predicted scores, points earned, crowd averages and the final
 * result. The list's own item selection is switched off; instead each row carries a Click handler
 * that looks up its prediction by the id in the row's holder. That handler copies the prediction
 * for the current user, makes it the game's only prediction and opens GameViewActivity with the
 * game serialized as JSON.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Jallanor.Data.Models;
using Newtonsoft.Json;
using Jallanor.Android.Activities;

namespace Jallanor.Android.Adapters
{
    public class PredictionAdapter : BaseAdapter<Prediction>
    {
        private readonly Activity _context;
        /// <summary>
        /// Copied into a new list at construction.
        /// </summary>
        private readonly List<Prediction> _predictions;

        public App JallanorApp => (App) _context.Application;

        /// <summary>
        /// Id is the prediction id GameOnClick uses to find the row's prediction again.
        /// </summary>
        public class PredictionViewHolder : Java.Lang.Object
        {
            public int Id { get; set; }
            public TextView Points { get; set; }
            public TextView TeamAAlias { get; set; }
            public TextView TeamBAlias { get; set; }
            public TextView TeamAUserScore { get; set; }
            public TextView TeamBUserScore { get; set; }
            public TextView TeamACrowdScore { get; set; }
            public TextView TeamBCrowdScore { get; set; }
            public TextView FinalLabel { get; set; }
            public TextView TeamAFinalScore { get; set; }
            public TextView TeamBFinalScore { get; set; }
        }

        public PredictionAdapter(Activity context, IEnumerable<Prediction> predictions)
        {
            _context = context;
            _predictions = new List<Prediction>(predictions);
        }

        /// <summary>
        /// Must match the 0 and 1 returned by GetItemViewType so a recycled row always comes from
        /// the same layout.
        /// </summary>
        public override int ViewTypeCount => 2;

        public override int GetItemViewType(int position)
        {
            var prediction = this[position];
            // E.g. A 14, B 21 gives 1; a tie or A ahead gives 0.
            return prediction.TeamBScore > prediction.TeamAScore ? 1 : 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            PredictionViewHolder holder;
            var prediction = this[position];

            if (convertView == null)
            {
                // Same test as GetItemViewType, so type 1 is prediction_item_l and type 0 is
                // prediction_item_w.
                var layout = prediction.TeamBScore > prediction.TeamAScore ? Resource.Layout.prediction_item_l : Resource.Layout.prediction_item_w;
                convertView = _context.LayoutInflater.Inflate(layout, parent, false);
                holder = new PredictionViewHolder
                {
                    Points = convertView.FindViewById<TextView>(Resource.Id.PointsTextView),
                    TeamAAlias = convertView.FindViewById<TextView>(Resource.Id.TeamAAlias),
                    TeamBAlias = convertView.FindViewById<TextView>(Resource.Id.TeamBAlias),
                    TeamAUserScore = convertView.FindViewById<TextView>(Resource.Id.TeamAUserScore),
                    TeamBUserScore = convertView.FindViewById<TextView>(Resource.Id.TeamBUserScore),
                    TeamACrowdScore = convertView.FindViewById<TextView>(Resource.Id.TeamACrowdScore),
                    TeamBCrowdScore = convertView.FindViewById<TextView>(Resource.Id.TeamBCrowdScore),
                    TeamAFinalScore = convertView.FindViewById<TextView>(Resource.Id.TeamAFinalScore),
                    TeamBFinalScore = convertView.FindViewById<TextView>(Resource.Id.TeamBFinalScore),
                    FinalLabel = convertView.FindViewById<TextView>(Resource.Id.FinalLabel)
                };
                convertView.Tag = holder;
            }
            else
            {
                holder = (PredictionViewHolder) convertView.Tag;
                // Removed here and added again further down so a reused row holds one handler;
                // otherwise each reuse would add another and one tap would run it several times.
                convertView.Click -= GameOnClick;
            }

            holder.Id = prediction.Id;
            holder.TeamAAlias.Text = prediction.Game.TeamA.Alias;
            holder.TeamBAlias.Text = prediction.Game.TeamB.Alias;
            holder.TeamAUserScore.Text = prediction.TeamAScore.ToString(CultureInfo.InvariantCulture);
            holder.TeamBUserScore.Text = prediction.TeamBScore.ToString(CultureInfo.InvariantCulture);

            if (prediction.Points.HasValue)
            {
                holder.Points.Text = prediction.Points.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // A prediction without points shows "0".
                holder.Points.Text = "0";
            }

            if (prediction.Game.PredictionsSummary != null)
            {
                holder.TeamACrowdScore.Text = $"{prediction.Game.PredictionsSummary.TeamAScore:0.0}";
                holder.TeamBCrowdScore.Text = $"{prediction.Game.PredictionsSummary.TeamBScore:0.0}";
            }
            else
            {
                holder.TeamACrowdScore.Text = "";
                holder.TeamBCrowdScore.Text = "";
            }

            if (prediction.Game.Result != null)
            {
                // The result scores are already strings and are shown as they are.
                holder.TeamAFinalScore.Text = prediction.Game.Result.TeamAScore;
                holder.TeamBFinalScore.Text = prediction.Game.Result.TeamBScore;
            }
            else
            {
                holder.TeamAFinalScore.Text = "";
                holder.TeamBFinalScore.Text = "";
            }
            // Set on every bind; nothing in this adapter hides them.
            holder.FinalLabel.Visibility = ViewStates.Visible;
            holder.TeamAFinalScore.Visibility = ViewStates.Visible;
            holder.TeamBFinalScore.Visibility = ViewStates.Visible;

            convertView.Click += GameOnClick;

            return convertView;
        }

        /// <summary>
        /// Finds the prediction by id with FirstOrDefault, so if ids repeat the first wins. The
        /// clone gets the current user's id and the game's id. The shared Game object's Predictions
        /// list is then replaced by that single clone before the game is opened.
        /// </summary>
        private void GameOnClick(object sender, EventArgs eventArgs)
        {
            var view = (View) sender;
            var holder = (PredictionViewHolder) view.Tag;
            var predictionId = holder.Id;
            var prediction = _predictions.FirstOrDefault(p => p.Id == predictionId);
            var game = prediction.Game;
            var userPrediction = prediction.Clone();

            userPrediction.UserId = JallanorApp.User.UserId;
            userPrediction.GameId = game.Id;
            game.Predictions = new List<Prediction> {userPrediction};
            ViewGame(prediction.Game);
        }

        private void ViewGame(Game game)
        {
            var intent = new Intent(_context, typeof(GameViewActivity));

            intent.PutExtra("Game", JsonConvert.SerializeObject(game));
            // True only for seasons above 4, e.g. season 5.
            var adjustMax = game.SeasonId > 4;
            intent.PutExtra("AdjustMax", adjustMax);
           
            _context.StartActivity(intent);
        }

        /// <summary>
        /// Every row is disabled for list selection, so taps reach only the per-row Click handler.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            return false;
        }

        public override long GetItemId(int position)
        {
            // The id is the position, not the prediction's id.
            return position;
        }

        public override int Count => _predictions.Count;

        public override Prediction this[int position] => _predictions[position];
    }
}
