/*
 * Shows the general leaderboard as list rows. Callers load users into the adapter's list with
 * SetUsers, AddUsers or ClearUsers, and GetView binds one user to each visible row. Rows are
 * recycled through a view holder kept in the row's Tag, and each bind sets the avatar, rank, name,
 * points and accuracy. Rank is derived from the list position, so the order the callers supply is
 * the ranking shown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using Square.Picasso;
using Jallanor.Data.Models;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace Jallanor.Android.Adapters
{
	public class LeaderboardAdapter : BaseAdapter<LeaderboardUser>
    {
        private readonly Activity _context;

        private readonly List<LeaderboardUser> _users;

        public App JallanorApp => (App) _context.Application;

        public LeaderboardAdapter(Activity context)
        {
            _context = context;

            _users = new List<LeaderboardUser>();
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller's changes show up on the next bind.
        /// </summary>
        public List<LeaderboardUser> GetUsers()
        {
            return _users;
        }

        /// <summary>
        /// Only the list is changed here; refreshing the view with NotifyDataSetChanged is left to
        /// the caller.
        /// </summary>
        public void SetUsers(IEnumerable<LeaderboardUser> users)
        {
            ClearUsers();
            AddUsers(users);
        }

        public void AddUsers(IEnumerable<LeaderboardUser> users)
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
			var user = _users[position];

			// bind the data to the existing (recycled) view if possible
			if (convertView == null)
			{
				convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListItem_Leaderboard, parent, false);
				holder = new LeaderboardViewHolder {
					Avatar = convertView.FindViewById<ImageView>(Resource.Id.leaderboardAvatar),
					Rank = convertView.FindViewById<TextView>(Resource.Id.leaderboardRank),
					Name = convertView.FindViewById<TextView>(Resource.Id.leaderboardName),
					Points = convertView.FindViewById<TextView>(Resource.Id.leaderboardPoints),
					Accuracy = convertView.FindViewById<TextView>(Resource.Id.leaderboardAccuracy)
				};

				convertView.Tag = holder;
			}
			else
			{
				holder = (LeaderboardViewHolder) convertView.Tag;
			}

			// Remote avatars load through Picasso, which shows the default image while loading and
			// on failure. Users with no avatar URL get the default image directly, so a recycled
			// row does not keep another user's picture.
			if (!string.IsNullOrEmpty(user.Avatar))
			{
				Picasso.With (_context)
				       .Load (user.Avatar)
				       .Placeholder (Resource.Drawable.avatar_default)
				       .Error (Resource.Drawable.avatar_default)
				       .Into (holder.Avatar);
			}
			else
			{
				holder.Avatar.SetImageResource(Resource.Drawable.avatar_default);
			}

			// Position 0 shows "#1".
			holder.Rank.Text = "#" + (position + 1);
			holder.Name.Text = user.Username;
			// Points and accuracy become text by string concatenation, so an accuracy of 75 shows
			// "75%".
			holder.Points.Text = user.Points + "";
			holder.Accuracy.Text = user.Accuracy + "%";

			return convertView;
		}

        private class LeaderboardViewHolder : Java.Lang.Object
        {
            public ImageView Avatar { get; set; }
            public TextView Rank { get; set; }
            public TextView Name { get; set; }
            public TextView Points { get; set; }
            public TextView Accuracy { get; set; }
        }

		public override int Count => _users.Count;

		public override LeaderboardUser this[int position] => _users[position];
	}
}
