/*
 * Binds a list of news events to the rows of a list, filling each row from the event's title and
 * message format strings and from values read out of its JSON metadata. SetNews replaces the
 * backing list. GetView inflates or reuses a row, keeps its child views in a holder stored in the
 * row's Tag, and stores the row position in each button's Tag so the three click handlers can find
 * their event. Details opens a game or contest loaded through services resolved from the TinyIoC
 * container, or returns a league to the calling activity. Dismiss reports the dismissal and
 * removes the event after a fade-out, and Share renders the details view to an image and shares
 * it.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;

using TinyIoC;
using Android.Views.Animations;

namespace Jallanor.Android
{
    public class UserProfileNewsAdapter : BaseAdapter<Data.Event>
    {
        /// <summary>
        /// Every inflation, activity start, resource lookup and access to the App object goes
        /// through this fragment's Activity, so the fragment has to be attached while rows are
        /// built or tapped.
        /// </summary>
        private readonly Fragment _fragment;

        /// <summary>
        /// Owned by the adapter: only SetNews and the dismissal callback change it, and Count and
        /// the indexer read it.
        /// </summary>
        private readonly List<Data.Event> _news;

        public UserProfileNewsAdapter(Fragment fragment)
        {
            _fragment = fragment;
            _news = new List<Data.Event>();
        }

        /// <summary>
        /// Clears first, so if AddRange throws (for example on a null sequence) the list is left
        /// empty. Nothing here calls NotifyDataSetChanged, so a list already showing rows is not
        /// told of the change by this method.
        /// </summary>
        public void SetNews(IEnumerable<Data.Event> news)
        {
            _news.Clear();
            _news.AddRange(news);
        }

        /// <summary>
        /// Binds one row: the relative time is always set, and the icon, title, message and
        /// confidence section are set only for ContestEnd and GameEnd events.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            UserProfileNewsViewHolder viewHolder;

            var newsEvent = _news[position];

            if (convertView == null)
            {
                // attachToRoot is false because the list adds the returned row to the parent
                // itself.
                convertView =
                    _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.listitem_usernews, parent, false);

                viewHolder = new UserProfileNewsViewHolder();
                viewHolder.Details = convertView.FindViewById<ViewGroup>(Resource.Id.details);
                viewHolder.ImageIcon = convertView.FindViewById<ImageView>(Resource.Id.imageIcon);
                viewHolder.TextIcon = convertView.FindViewById<TextView>(Resource.Id.textIcon);
                viewHolder.Title = convertView.FindViewById<TextView>(Resource.Id.title);
                viewHolder.Message = convertView.FindViewById<TextView>(Resource.Id.message);
                viewHolder.EventDateTime = convertView.FindViewById<TextView>(Resource.Id.eventDateTime);
                viewHolder.Dismiss = convertView.FindViewById<TextView>(Resource.Id.dismissButton);
                viewHolder.Share = convertView.FindViewById<TextView>(Resource.Id.shareButton);
                viewHolder.ConfidenceRationaleView = convertView.FindViewById<LinearLayout>(Resource.Id.contestConfidenceSection);
                viewHolder.ConfidenceTextView = convertView.FindViewById<TextView>(Resource.Id.contestConfidence);
                viewHolder.RationaleTextView = convertView.FindViewById<TextView>(Resource.Id.contestRationale);

                // Handlers are attached only when a row is first inflated, so a recycled row never
                // gains a second subscription; the position they act on is read from the Tag at
                // click time instead.
                viewHolder.Details.Click += ViewHolder_Details_Click;
                viewHolder.Dismiss.Click += ViewHolder_Dismiss_Click;
                viewHolder.Share.Click += ViewHolder_Share_Click;

                convertView.Tag = viewHolder;
            }
            else
            {
                // A reused row still shows the previous event, so its text fields are blanked
                // before being filled again.
                viewHolder = convertView.Tag as UserProfileNewsViewHolder;
                viewHolder.TextIcon.Text = "";
                viewHolder.Title.Text = "";
                viewHolder.Message.Text = "";
                viewHolder.EventDateTime.Text = "";
            }

            // Tags are rebuilt on every bind because a recycled row can now stand for a different
            // position. Dismiss receives the whole row to fade it out; Share receives the details
            // area to render it as an image.
            viewHolder.Details.Tag = new PositionWrapper { Position = position };
            viewHolder.Dismiss.Tag = new PositionWrapper { View = convertView, Position = position };
            viewHolder.Share.Tag = new PositionWrapper { View = viewHolder.Details, Position = position };

            // OccurredOn is converted to UTC so it can be compared with DateTime.UtcNow in
            // DateTimeToRelative.
            viewHolder.EventDateTime.Text = DateTimeToRelative(newsEvent.OccurredOn.ToUniversalTime().DateTime);

            // Parsed without a target type, so keys are looked up at runtime; a missing key gives
            // a null token, and reading .Value from it throws, which is why optional keys below
            // are wrapped in try blocks.
            dynamic metadata = JsonConvert.DeserializeObject(newsEvent.Metadata);

            switch (newsEvent.EventType)
            {
                case Data.EventType.ContestEnd:
                    {
                        viewHolder.ImageIcon.Visibility = ViewStates.Visible;
                        viewHolder.TextIcon.Visibility = ViewStates.Gone;
                        viewHolder.ConfidenceRationaleView.Visibility = ViewStates.Gone;
                        // The Rank value fills placeholder {0} of the title, and ContestTitle
                        // fills {0} of the message.
                        viewHolder.Title.Text = string.Format(newsEvent.Title, metadata["Rank"]);
                        viewHolder.Message.Text = string.Format(newsEvent.Message, metadata["ContestTitle"]);
                        break;
                    }
                case Data.EventType.GameEnd:
                    {
                        // Points is required here: a missing or non-numeric value throws out of
                        // GetView.
                        long points = metadata["Points"].Value;

                        viewHolder.ImageIcon.Visibility = ViewStates.Gone;
                        viewHolder.TextIcon.Visibility = ViewStates.Visible;
                        // The first format section covers positive numbers and zero, the second
                        // covers negatives: 5 shows "+5", -3 shows "-3" and 0 shows "+0".
                        viewHolder.TextIcon.Text = $"{points:+0;-0}";
                        // Both branches set a color, because a recycled row may still carry red
                        // from an earlier negative score.
                        if (points < 0)
                            viewHolder.TextIcon.SetTextColor(Color.Rgb(200, 0, 0));
                        else
                            viewHolder.TextIcon.SetTextColor(_fragment.Resources.GetColor(Resource.Color.TextColor));
                        viewHolder.Title.Text = string.Format(newsEvent.Title, metadata["Points"]);

                        try
                        {
                            string winningTeam = metadata["WinningTeam"].Value;
                            string losingTeam = metadata["LosingTeam"].Value;
                            long winningTeamScore = metadata["WinningTeamScore"].Value;
                            long losingTeamScore = metadata["LosingTeamScore"].Value;

                            // Team names are wrapped in strong tags and passed through
                            // Html.FromHtml, so they show in bold; the scores fill placeholders
                            // {2} and {3}.
                            var messageHtml = string.Format(newsEvent.Message, $"<strong>{winningTeam}</strong>", $"<strong>{losingTeam}</strong>", winningTeamScore, losingTeamScore);
                            viewHolder.Message.TextFormatted = Html.FromHtml(messageHtml);
                        }
                        catch (Exception)
                        {
                            // Reached when any of the four keys is missing or cannot be converted;
                            // the raw tokens are formatted as plain text instead, without bold.
                            viewHolder.Message.Text = string.Format(newsEvent.Message, metadata["WinningTeam"], metadata["LosingTeam"], metadata["WinningTeamScore"], metadata["LosingTeamScore"]);
                        }

                        // Confidence and Rationale are optional, and each missing or unreadable
                        // value keeps its default: 0 for confidence and null for rationale.
                        var confidence = 0.0;
                        var rationale = (string)null;
                        try 
                        {
                            confidence = metadata["Confidence"].Value;
                        }
                        catch 
                        {
                        }

                        try
                        {
                            rationale = metadata["Rationale"].Value;
                        }
                        catch
                        {
                        }

                        // The section shows when either value is present, and each of its two
                        // lines is shown or hidden on its own. For example, confidence 75 with no
                        // rationale gives "MEDIUM CONFIDENCE" and a hidden rationale line; 30
                        // gives LOW and 100 or more gives HIGH.
                        if (confidence > 0 || !string.IsNullOrEmpty(rationale))
                        {
                            viewHolder.ConfidenceRationaleView.Visibility = ViewStates.Visible;

                            if (confidence > 0)
                            {
                                viewHolder.ConfidenceTextView.Visibility = ViewStates.Visible;
                                var confidenceString = "LOW";
                                if (confidence >= 100)
                                {
                                    confidenceString = "HIGH";
                                }
                                else if (confidence >= 50)
                                {
                                    confidenceString = "MEDIUM";
                                }
                                viewHolder.ConfidenceTextView.Text = $"{confidenceString} CONFIDENCE";
                            }
                            else
                            {
                                viewHolder.ConfidenceTextView.Visibility = ViewStates.Gone;
                            }

                            if (!string.IsNullOrEmpty(rationale))
                            {
                                viewHolder.RationaleTextView.Visibility = ViewStates.Visible;
                                viewHolder.RationaleTextView.Text = rationale;
                            } 
                            else
                            {
                                viewHolder.RationaleTextView.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            // With no confidence above zero and no rationale, the whole section is
                            // hidden so a recycled row doesn't keep an earlier event's text.
                            viewHolder.ConfidenceRationaleView.Visibility = ViewStates.Gone;
                        }

                        break;
                    }
            }

            return convertView;
        }

        void ViewHolder_Details_Click(object sender, EventArgs e)
        {
            // The position comes from the Tag written in GetView, not from a captured variable, so
            // it matches whatever the recycled row shows now.
            var control = sender as View;
            var wrapper = control.Tag as PositionWrapper;

            var newsEvent = this[wrapper.Position];
            Details(control, newsEvent);
        }

        void ViewHolder_Dismiss_Click(object sender, EventArgs e)
        {
            var control = sender as View;
            var wrapper = control.Tag as PositionWrapper;

            var rowView = wrapper.View;
            Dismiss(rowView, wrapper.Position);
        }

        void ViewHolder_Share_Click(object sender, EventArgs e)
        {
            var control = sender as View;
            var wrapper = control.Tag as PositionWrapper;

            var detailsView = wrapper.View;
            Share(detailsView, wrapper.Position);
        }

        /// <summary>
        /// async void: the click handler returns at the first await while the request is still
        /// running. Game events with a GameId open the game screen; otherwise a ContestId of -1
        /// sends a league back to the calling activity; any other ContestId opens the contest
        /// screen.
        /// </summary>
        private async void Details(View detailsView, Data.Event news)
        {
            dynamic eventData = JsonConvert.DeserializeObject(news.Metadata);
            var gameId = -1;
            try
            {
                // A missing GameId becomes -1 through the null coalescing, and a value that can't
                // be converted leaves -1 in place, so either case falls through to the contest
                // branches.
                gameId = Convert.ToInt32(eventData["GameId"] ?? -1);
            }
            catch
            {
            }

            if (news.EventType == Data.EventType.GameEnd && gameId != -1)
            {
                try
                {
                    using (Data.Services.IGameService service = TinyIoCContainer.Current.Resolve<Data.Services.IGameService>())
                    {
                        // The Enabled flag works as a busy guard: a second tap while the request
                        // is pending finds the view disabled and does nothing.
                        if (detailsView.Enabled)
                        {
                            detailsView.Enabled = false;
                            // The API token is taken from the App object at tap time.
                            var game = await service.GetGame(((App)_fragment.Activity.Application).ApiAccessToken, gameId);
                            if (game != null)
                            {
                                var gameJson = JsonConvert.SerializeObject(game);
                                var intent = new Intent(_fragment.Activity, typeof(GameViewNewActivity));
                                intent.PutExtra("Game", gameJson);
                                _fragment.Activity.StartActivity(intent);
                            }

                            detailsView.Enabled = true;
                        }
                    }
                }
                catch
                {
                    // A failed request enables the view again, so a later tap can retry.
                    detailsView.Enabled = true;
                }
            }
            else if (eventData["ContestId"].Value == -1)
            {
                // Defaults to league 0 when the metadata has no League key.
                int league = 0;

                if (eventData["League"] != null)
                {
                    league = (int)eventData["League"].Value;
                }

                var response = new Intent();
                response.PutExtra("League", league);
                // Instead of opening a screen, this hands the league back as the Ok result and
                // closes the current activity.
                _fragment.Activity.SetResult(global::Android.App.Result.Ok, response);
                _fragment.Activity.Finish();
            }
            else
            {
                // Read as long and cast to int for the service call; the long value itself is also
                // passed to the activity under "ContestId".
                long contestId = eventData["ContestId"].Value;
                try
                {
                    using (Data.Services.IContestService service = TinyIoCContainer.Current.Resolve<Data.Services.IContestService>())
                    {
                        if (detailsView.Enabled)
                        {
                            detailsView.Enabled = false;
                            var contest = await service.GetContest(new System.Threading.CancellationTokenSource().Token, ((App)_fragment.Activity.Application).ApiAccessToken, (int)contestId);
                            if (contest != null)
                            {
                                var contestJson = JsonConvert.SerializeObject(contest);
                                var intent = new Intent(_fragment.Activity, typeof(Activities.ContestActivity));
                                intent.PutExtra("Contest", contestJson);
                                intent.PutExtra("ContestId", contestId);
                                _fragment.Activity.StartActivity(intent);
                            }

                            detailsView.Enabled = true;
                        }
                    }
                }
                catch
                {
                    // As in the game branch, a failed request enables the view again.
                    detailsView.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Builds a dismissal record for the event, sends it to the event service, then fades the
        /// row out over 300 ms with a decelerating curve before the event leaves the list.
        /// </summary>
        private void Dismiss(View view, int position)
        {
            using (Data.IEventService service = TinyIoCContainer.Current.Resolve<Data.IEventService>())
            {
                var newsEvent = this[position];
                var eventDismissal = new Data.DismissedEvent();
                // The record carries the signed-in user's id, the event id and the event's
                // IsGlobal flag.
                eventDismissal.UserId = ((App)(_fragment.Activity.Application)).User.UserId;
                eventDismissal.EventId = newsEvent.Id;
                eventDismissal.IsGlobal = newsEvent.IsGlobal;
                service.DismissEvent(((App)(_fragment.Activity.Application)).ApiAccessToken, eventDismissal);

                Animation animation = AnimationUtils.LoadAnimation(_fragment.Activity, global::Android.Resource.Animation.FadeOut);
                animation.Duration = 300;
                animation.Interpolator = new DecelerateInterpolator();
                view.StartAnimation(animation);

                animation.AnimationEnd += (sender, e) =>
                {
                    // The dismissed event itself is removed, not the position captured when the
                    // row was bound: an earlier removal or a second tap would make that stale.
                    _news.Remove(newsEvent);
                    NotifyDataSetChanged();
                };
            }
        }

        private void Share(View detailsView, int position)
        {
            // The event is fetched here, while the Tag's position still matches the row that was
            // tapped.
            var newsEvent = this[position];

            // The details view is drawn into an image file, whose path is passed along with the
            // event to the sharing helper.
            var imagePath = SharingHelper.CreateBitmap(_fragment.Activity, detailsView);
            SharingHelper.ShareNewsItem(_fragment, newsEvent, imagePath);
        }

        /// <summary>
        /// Ids are plain positions, so after a dismissal every later item's id moves down by one.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return _news.Count; }
        }

        public override Data.Event this[int index]
        {
            get { return _news[index]; }
        }

        /// <summary>
        /// Picks a phrase by the absolute age in seconds, then prints one component of the span.
        /// For example, 90 s gives "a minute ago", 10 min 30 s gives "10 minutes ago", 50 min (3000
        /// s, inside 2700 to 5400) gives "an hour ago", 30 h gives "yesterday", and 3 days 5 h
        /// gives "3 days ago".
        /// </summary>
        string DateTimeToRelative(DateTime dt)
        {
            var timeSpan = new TimeSpan(DateTime.UtcNow.Ticks - dt.Ticks);
            var absSeconds = System.Math.Abs(timeSpan.TotalSeconds);

            if (absSeconds < 60)
            {
                // Exactly one second reads "one second ago"; zero reads "0 seconds ago".
                return timeSpan.Seconds != 1 ? timeSpan.Seconds + " seconds ago" : "one second ago";
            }
            else if (absSeconds < 120)
            {
                return "a minute ago";
            }
            else if (absSeconds < 60 * 45)
            {
                return timeSpan.Minutes + " minutes ago";
            }
            else if (absSeconds < 90 * 60)
            {
                return "an hour ago";
            }
            else if (absSeconds < 24 * 60 * 60)
            {
                return timeSpan.Hours + " hours ago";
            }
            else if (absSeconds < 48 * 60 * 60)
            {
                return "yesterday";
            }
            else
            {
                return timeSpan.Days + " days ago";
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag only holds Java objects. View is left
        /// null for the details tag, whose handler needs only the position.
        /// </summary>
        private class PositionWrapper : Java.Lang.Object
        {
            public View View { get; set; }
            public int Position { get; set; }
        }

        /// <summary>
        /// Caches one row's child views so rebinding a recycled row skips the FindViewById lookups;
        /// it is stored in the row's Tag for the same reason as PositionWrapper.
        /// </summary>
        private class UserProfileNewsViewHolder : Java.Lang.Object
        {
            public ViewGroup Details { get; set; }
            public TextView TextIcon { get; set; }
            public ImageView ImageIcon { get; set; }
            public TextView Title { get; set; }
            public TextView Message { get; set; }
            public TextView EventDateTime { get; set; }
            public TextView Dismiss { get; set; }
            public TextView Share { get; set; }
            public LinearLayout ConfidenceRationaleView { get; set; }
            public TextView ConfidenceTextView { get; set; }
            public TextView RationaleTextView { get; set; }
        }
    }
}
