/*
 * Binds a contest leaderboard's users to list rows. Callers fill the adapter's in-memory list
 * through SetUsers, AddUsers or ClearUsers, and the list view then asks Count, the indexer and
 * GetView for each visible position. GetView reuses recycled rows through a view holder stored in
 * the row's Tag. It rewrites every field it shows, including the avatar, prize and background, so
 * no value from a previous user survives. A row's rank comes from its position in the list, so the
 * list order is the ranking.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using Square.Picasso;
using Jallanor.Data.Models;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using ViewStates = Android.Views.ViewStates;

namespace Jallanor.Android.Adapters
{
	public class ContestLeaderboardAdapter : BaseAdapter<ContestLeaderboardUser>
    {
        private readonly Activity _context;

        private readonly List<ContestLeaderboardUser> _users;

        private Bitmap _avatarPlaceholder;

        public App JallanorApp => (App) _context.Application;

        public ContestLeaderboardAdapter(Activity context)
        {
            _context = context;

            _users = new List<ContestLeaderboardUser>();
        }

        /// <summary>
        /// Returns the adapter's own list, not a copy, so changes made through it change what the
        /// rows show.
        /// </summary>
        public List<ContestLeaderboardUser> GetUsers()
        {
            return _users;
        }

        /// <summary>
        /// Replaces the contents in place. Like AddUsers and ClearUsers, it doesn't call
        /// NotifyDataSetChanged, so the list view refreshes only when the caller does.
        /// </summary>
        public void SetUsers(IEnumerable<ContestLeaderboardUser> users)
        {
            ClearUsers();
            AddUsers(users);
        }

        public void AddUsers(IEnumerable<ContestLeaderboardUser> users)
        {
            _users.AddRange(users);
        }

        public void ClearUsers()
        {
            _users.Clear();
        }

        public override long GetItemId(int position)
        {
            return _users[position].Id;
        }

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			LeaderboardViewHolder holder;
			// A new row is inflated and its child views are looked up once; the holder kept in Tag
			// avoids repeating FindViewById on every later bind of that row.
			if (convertView == null)
			{
				convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListItem_ContestLeaderboard, parent, false);
				holder = new LeaderboardViewHolder {
					Avatar = convertView.FindViewById<ImageView>(Resource.Id.avatar),
					Rank = convertView.FindViewById<TextView>(Resource.Id.rank),
					Name = convertView.FindViewById<TextView>(Resource.Id.name),
					Points = convertView.FindViewById<TextView>(Resource.Id.points),
					Accuracy = convertView.FindViewById<TextView>(Resource.Id.accuracy),
					Prize = convertView.FindViewById<TextView>(Resource.Id.prize)
				};

				holder.Avatar.SetImageResource(Resource.Drawable.avatar_default);
				convertView.Tag = holder;
			}
			else
			{
				holder = (LeaderboardViewHolder) convertView.Tag;
			}

			var user = _users[position];

			// Rows are recycled, so the no-avatar case must reset the image too and cancel a pending
			// download, or another user's picture would remain or arrive later.
			if (!string.IsNullOrEmpty(user.Avatar))
			{
				Picasso.With(_context)
				       .Load(user.Avatar)
				       .Placeholder(Resource.Drawable.avatar_default)
				       .Error(Resource.Drawable.avatar_default)
				       .Fit()
				       .CenterCrop()
				       .Into(holder.Avatar);
			}
			else
			{
				Picasso.With(_context).CancelRequest(holder.Avatar);
				holder.Avatar.SetImageResource(Resource.Drawable.avatar_default);
			}

			// Rank is position plus one, so the first entry shows "1"; the invariant culture keeps
			// the digits the same whatever the device locale.
			holder.Rank.Text = (position + 1).ToString(CultureInfo.InvariantCulture);
			holder.Name.Text = user.Username;
			holder.Points.Text = user.Points + "";
			holder.Accuracy.Text = user.Accuracy + "%";
			// The prize starts cleared and hidden on every bind, so a recycled row shows a prize
			// only when this user has one.
			holder.Prize.Text = "";
			holder.Prize.Visibility = ViewStates.Gone;

			if (user.Prize != null)
			{
				holder.Prize.Text = user.Prize.Title;
				holder.Prize.Visibility = ViewStates.Visible;
			}

			// Rows move between positions when recycled, so both branches set the color. A row
			// that was first and is reused at position 5 goes back to white.
			if (position == 0) // leader
			{
				convertView.SetBackgroundColor(_context.Resources.GetColor(Resource.Color.primaryLight));
			}
			else
			{
				convertView.SetBackgroundColor(_context.Resources.GetColor(Resource.Color.white));
			}

			return convertView;
		}

        private class LeaderboardViewHolder : Java.Lang.Object
        {
            public ImageView Avatar { get; set; }
            public TextView Rank { get; set; }
            public TextView Name { get; set; }
            public TextView Points { get; set; }
            public TextView Accuracy { get; set; }
            public TextView Prize { get; set; }
        }

		public override int Count => _users.Count;

		public override ContestLeaderboardUser this[int position] => _users[position];
	}
}
