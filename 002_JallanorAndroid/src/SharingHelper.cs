/*
 * Turns views on screen into PNG files in the app's external cache and opens a share chooser that
 * offers each image to other apps. Each CreateBitmap method reads a view's drawing cache, crops
 * it, writes a PNG with a timestamp name and returns the path. A Share method takes that path,
 * turns it into a content URI through a FileProvider, and uses an email intent as the chooser's
 * base. It then asks the PackageManager which activities accept an image/png send, adds a targeted
 * labeled intent for each package found in the static lists, and starts the chooser for a result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Java.IO;
using Java.Lang;
using Jallanor.Data;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Fragment = Android.Support.V4.App.Fragment;
using Newtonsoft.Json;

namespace Jallanor.Android
{
    /// <summary>
    /// Holds no state of its own. The only shared data is the set of constant package lists, which
    /// the three Share methods read but never change.
    /// </summary>
    public static class SharingHelper
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult, so the caller's OnActivityResult can
        /// tell which kind of share came back.
        /// </summary>
        public const int SharePerformanceRequestCode = 1;
        public const int ShareNewsItemRequestCode = 2;
        /// <summary>
        /// Package names matched exactly with LINQ Contains. Matching targets get the send text
        /// that carries the handle before the site name.
        /// </summary>
        static string[] Twitter = new []{
            "com.klinker.android.twitter_l", "org.mariotaku.twidere","com.levelup.touiteur","jp.r246.twicca",
            "com.jv.materialfalcon",
            "com.twitter.android",
            "com.handmark.tweetcaster",
            "it.mvilla.android.fenix",
            "com.handmark.tweetcaster.premium",
            "com.twidroid",
            "com.echofon",
            "com.dwdesign.tweetings",
            "com.levelup.touiteurpremium",
            "com.jv.falcon",
            "com.saulmm.tweetwear",
            "com.seesmic",
            "net.sinproject.android.tweecha",
            "de.vanita5.twittnuker",
            "com.happydroid.tweetline.donate",
            "com.happydroid.tweetline",
            "com.handlerexploit.tweedle"
        };
        /// <summary>
        /// Shares a branch with GooglePlus, so both lists get the same image/png intent and plain
        /// send text.
        /// </summary>
        static string[] Facebook = new[]{
            "com.facebook.katana",
            "app.fastfacebook.com",
            "com.androdb.fastlitefb",
            "com.danvelazco.fbwrapper",
            "com.instagram.android"
        };
        /// <summary>
        /// Matched targets get an intent with a subject and the message/rfc822 type instead of
        /// image/png. Any name containing "android.email" is caught by the earlier substring test
        /// first and never reaches this list.
        /// </summary>
        static string[] Email = new[]{
            "com.my.mail",
            "com.mail.emails",
            "com.yahoo.mobile.client.android.mail",
            "com.trtf.blue",
            "com.cloudmagic.mail",
            "com.email.email",
            "com.sonyericsson.extras.liveware.extension.mail",
            "com.google.android.gm",
            "com.mailboxapp", 
            "com.fsck.k9", 
            "com.google.android.apps.inbox", 
            "com.boxer.email", 
            "com.clearhub.wl", 
            "com.google.android.email" 
        };
        static string[] GooglePlus = new[]{
            "com.google.android.apps.plus"
        };

        /// <summary>
        /// Captures the whole view at its drawn size. The returned path is meant to be passed as
        /// imagePath to one of the Share methods.
        /// </summary>
        public static string CreateBitmap(Activity context, View view)
        {
            // The name is the current time in milliseconds. Two calls in the same millisecond get
            // the same name, and FileMode.Create then overwrites the earlier file.
            var tmpname = System.IO.Path.Combine(context.ExternalCacheDir.ToString(), string.Format("{0}.png", JavaSystem.CurrentTimeMillis()));
            // Creates the cache directory if it is missing, because FileStream will not create
            // parent folders.
            new Java.IO.File(tmpname).ParentFile.Mkdirs();

            // The drawing cache is only produced while it is enabled, so the bitmap must be built
            // between these two assignments. Passing false skips autoscaling, so the cache keeps
            // the view's real pixel size.
            view.DrawingCacheEnabled = true;
            Bitmap bitmap = Bitmap.CreateBitmap(view.GetDrawingCache(false));
            view.DrawingCacheEnabled = false;

            using (var stream = new FileStream(tmpname, FileMode.Create))
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Flush();
                stream.Close();
            }
            // Frees the native pixel memory right away. The bitmap must not be touched after this,
            // but the PNG file on disk stays.
            bitmap.Recycle();

            return tmpname;
        }

        /// <summary>
        /// Crops from the top-left of parentView: the full parent width and only view's height. For
        /// example, a 1080x1920 parent and a 600-pixel-high view give a 1080x600 strip.
        /// Bitmap.CreateBitmap throws if view.Height is taller than the parent's cache.
        /// </summary>
        public static string CreateBitmap(Activity context, View parentView, View view)
        {
            var tmpname = System.IO.Path.Combine(context.ExternalCacheDir.ToString(), string.Format("{0}.png", JavaSystem.CurrentTimeMillis()));
            new Java.IO.File(tmpname).ParentFile.Mkdirs();

            parentView.DrawingCacheEnabled = true;
            Bitmap bitmap = Bitmap.CreateBitmap(parentView.GetDrawingCache(false), 0, 0, parentView.Width, view.Height);
            parentView.DrawingCacheEnabled = false;

            using (var stream = new FileStream(tmpname, FileMode.Create))
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Flush();
                stream.Close();
            }
            bitmap.Recycle();

            return tmpname;
        }

        /// <summary>
        /// Crops a band from the whole window instead of from one view, so anything drawn above
        /// parentView in the window is included.
        /// </summary>
        public static string CreateBitmapFromRootView(
            Activity context, View parentView, View view)
        {
            // Top is measured from the view's own parent, so the status bar height is added to
            // move the band down in root-view coordinates.
            var statusBarHeight = DisplayHelper.GetStatusBarHeight(context);
            var rootView = parentView.RootView;
            var tmpname = System.IO.Path.Combine(context.ExternalCacheDir.ToString(), string.Format("{0}.png", JavaSystem.CurrentTimeMillis()));
            new Java.IO.File(tmpname).ParentFile.Mkdirs();

            rootView.DrawingCacheEnabled = true;
            // Example: Top 200 and a 63-pixel status bar start the crop at row 263, for
            // view.Height rows across the full root width. The call throws if 263 plus view.Height
            // is taller than the root.
            Bitmap bitmap = Bitmap.CreateBitmap(
                rootView.GetDrawingCache(false),
                0,
                parentView.Top + statusBarHeight,
                rootView.Width,
                view.Height);
            rootView.DrawingCacheEnabled = false;

            using (var stream = new FileStream(tmpname, FileMode.Create))
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Flush();
                stream.Close();
            }
            bitmap.Recycle();

            return tmpname;
        }

        /// <summary>
        /// Builds a chooser whose base entry is an email intent and whose initial entries are
        /// targeted intents for listed apps. The result returns to the fragment with
        /// SharePerformanceRequestCode.
        /// </summary>
        public static void SharePerformance(Fragment fragment, UserProfile profile, string imagePath)
        {

            // The word depends only on WinPercentIncreased: true gives "up" and false gives
            // "down".
            string title = string.Format("My accuracy is {0}!", profile.WinPercentIncreased ? "up" : "down");

            Java.IO.File file = new Java.IO.File(imagePath);
            // The authority must match a FileProvider declared in the manifest, and the file must
            // sit under a path that provider exposes, or GetUriForFile throws. The literal package
            // name is used only when the Activity or its context is null. In that case
            // fragment.Context is null too, so the call would still fail.
            global::Android.Net.Uri photoUri = FileProvider.GetUriForFile(fragment.Context, $"{fragment?.Activity?.ApplicationContext?.PackageName ?? "com.zenvolin.android"}.fileprovider", file);

            // The chooser's base intent. Its rfc822 type steers the chooser toward mail apps,
            // while the extras carry the subject, the body and the image.
            Intent emailIntent = new Intent(Intent.ActionSend);
            emailIntent.PutExtra(Intent.ExtraSubject, $"{title} www.zenvolin.com");
            emailIntent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));
            emailIntent.PutExtra(Intent.ExtraStream, photoUri);
            emailIntent.SetType("message/rfc822");

            // This fails if the fragment is detached, because Activity is null then.
            PackageManager pm = fragment.Activity.PackageManager;
            // Used only to ask which activities can receive a PNG. It is never started itself.
            Intent waIntent = new Intent(Intent.ActionSend);
            waIntent.SetType("image/png");

            Intent openInChooser = Intent.CreateChooser(emailIntent, "Share your performance");

            // Only activities returned by this query can appear as extra entries. A listed app
            // that does not accept image/png is left out.
            IList<ResolveInfo> resInfo = pm.QueryIntentActivities(waIntent, PackageInfoFlags.Activities);
            List<LabeledIntent> intentList = new List<LabeledIntent>();

            foreach (ResolveInfo resolveInfo in resInfo)
            {
                string packageName = resolveInfo.ActivityInfo.PackageName;
                // A substring test, not an exact match, so it runs before the lists. Each hit pins
                // the base email intent to that package, and if several packages match, the last
                // one wins.
                if (packageName.Contains("android.email"))
                {
                    emailIntent.SetPackage(packageName);
                }
                else if (Twitter.Contains(packageName))
                {
                    // Targets one activity by its component, so the chooser entry opens that app
                    // directly instead of resolving again.
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.SetType("image/png");
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "@zenvolin") + " www.zenvolin.com");

                    // Wrapping in LabeledIntent lets the chooser show the app's own label and icon
                    // for the entry.
                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
                else if (GooglePlus.Contains(packageName) ||
                         Facebook.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.SetType("image/png");
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
                else if (Email.Contains(packageName))
                {
                    // Unlike the base intent, this subject carries no site suffix.
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.PutExtra(Intent.ExtraSubject, title);
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));
                    intent.SetType("message/rfc822");

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
            }

            // Sorts the extra entries alphabetically by the label they were given. ToArray is
            // needed because the extra takes an array of parcelables.
            var sorted = intentList.OrderBy(i => i.LoadLabel(pm)).ToArray();
            // ExtraInitialIntents entries are shown in front of the targets the chooser finds for
            // the email base intent.
            openInChooser.PutExtra(Intent.ExtraInitialIntents, sorted);
            fragment.StartActivityForResult(openInChooser, SharePerformanceRequestCode);
        }

        /// <summary>
        /// Same chooser flow as SharePerformance, but the title comes from the event's JSON
        /// metadata, and the result code is ShareNewsItemRequestCode.
        /// </summary>
        public static void ShareNewsItem(Fragment fragment, Event news, string imagePath)
        {
            // Parsed without a target type, so fields are read by key at run time. A missing key
            // yields null, which string.Format prints as empty.
            dynamic metadata = JsonConvert.DeserializeObject(news.Metadata);
            // Event types other than the two handled cases keep this empty title. The base subject
            // is then just the site suffix, and the Email-list subject is empty.
            string title = string.Empty;

            switch (news.EventType)
            {
                case EventType.ContestEnd:
                    {
                        title = 
                            string.Format(
                                "I placed {0} at the {1} contest!",
                                metadata["Rank"],
                                metadata["ContestTitle"]);
                        break;
                    }
                case EventType.GameEnd:
                    {
                        // The two-section format puts a sign on every value: 5 becomes +5, -3
                        // stays -3, and 0 becomes +0 because zero uses the first section.
                        title =
                           string.Format(
                               "I got {0:+0;-0} points!",
                               metadata["Points"]);
                        break;
                    }

            }

            Java.IO.File file = new Java.IO.File(imagePath);
            // The null-conditional chain only changes the authority string. fragment.Context is
            // still read directly.
            global::Android.Net.Uri photoUri = FileProvider.GetUriForFile(fragment.Context, $"{fragment?.Activity?.ApplicationContext?.PackageName ?? "com.zenvolin.android"}.fileprovider", file);

            Intent emailIntent = new Intent(Intent.ActionSend);
            emailIntent.PutExtra(Intent.ExtraSubject, $"{title} www.zenvolin.com");
            emailIntent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));
            emailIntent.PutExtra(Intent.ExtraStream, photoUri);
            emailIntent.SetType("message/rfc822");

            // Like the other Share methods, this needs the fragment to be attached, because
            // Activity supplies the PackageManager.
            PackageManager pm = fragment.Activity.PackageManager;
            Intent waIntent = new Intent(Intent.ActionSend);
            waIntent.SetType("image/png");
            Intent openInChooser = Intent.CreateChooser(emailIntent, "Share your activity");

            IList<ResolveInfo> resInfo = pm.QueryIntentActivities(waIntent, PackageInfoFlags.Activities);
            List<LabeledIntent> intentList = new List<LabeledIntent>();

            foreach (ResolveInfo resolveInfo in resInfo)
            {
                string packageName = resolveInfo.ActivityInfo.PackageName;
                // Same order as in SharePerformance: the substring test runs before the
                // exact-match lists.
                if (packageName.Contains("android.email"))
                {
                    emailIntent.SetPackage(packageName);
                }
                else if (Twitter.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.SetType("image/png");
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "@zenvolin") + " www.zenvolin.com");

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
                else if (GooglePlus.Contains(packageName) ||
                         Facebook.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.SetType("image/png");
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
                else if (Email.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.PutExtra(Intent.ExtraSubject, title);
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));
                    intent.SetType("message/rfc822");

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
            }

            // Sorted by label so the order of the entries does not depend on the order the
            // PackageManager returns.
            var sorted = intentList.OrderBy(i => i.LoadLabel(pm)).ToArray();
            openInChooser.PutExtra(Intent.ExtraInitialIntents, sorted);
            fragment.StartActivityForResult(openInChooser, ShareNewsItemRequestCode);
        }

        /// <summary>
        /// Takes an Activity instead of a Fragment, so the result goes to that Activity's
        /// OnActivityResult with ShareNewsItemRequestCode.
        /// </summary>
        public static void SharePrediction(Activity context, ContestGame game, string imagePath)
        {
            string title = "";
            // A null Result is taken to mean the game is still open, so only the user's predicted
            // scores are shown.
            if (game.Result == null)
            {
                // TeamB comes before TeamA in both messages. Both read UserPrediction, which must
                // be non-null here.
                title = string.Format(
                    "I call #{0} {1} vs #{2} {3}. What is your prediction? #{4}",
                    game.TeamB.ShortName,
                    game.UserPrediction.TeamBScore,
                    game.TeamA.ShortName,
                    game.UserPrediction.TeamAScore,
                    game.League);
            }
            else
            {
                title = string.Format(
                    "Nailed it! I called #{0} {1}, #{2} {3}. Final {0} {4}, {2} {5}. #{6}",
                    game.TeamB.ShortName,
                    game.UserPrediction.TeamBScore,
                    game.TeamA.ShortName,
                    game.UserPrediction.TeamAScore,
                    game.Result.TeamBScore,
                    game.Result.TeamAScore,
                    game.League);
            }

            Java.IO.File file = new Java.IO.File(imagePath);
            // The Activity itself serves as the context here. The authority must still name a
            // provider that exposes the cache path where CreateBitmap writes.
            global::Android.Net.Uri photoUri = FileProvider.GetUriForFile(context, $"{context?.ApplicationContext?.PackageName ?? "com.zenvolin.android"}.fileprovider", file);

            Intent emailIntent = new Intent(Intent.ActionSend);
            emailIntent.PutExtra(Intent.ExtraSubject, title + " www.zenvolin.com");
            emailIntent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));
            emailIntent.PutExtra(Intent.ExtraStream, photoUri);
            emailIntent.SetType("message/rfc822");
            PackageManager pm = context.PackageManager;
            Intent waIntent = new Intent(Intent.ActionSend);
            waIntent.SetType("image/png");

            // The chooser title is the only chooser setting that differs from the other two Share
            // methods.
            Intent openInChooser = Intent.CreateChooser(emailIntent, "Share your prediction");

            IList<ResolveInfo> resInfo = pm.QueryIntentActivities(waIntent, PackageInfoFlags.Activities);
            List<LabeledIntent> intentList = new List<LabeledIntent>();

            foreach (ResolveInfo resolveInfo in resInfo)
            {
                string packageName = resolveInfo.ActivityInfo.PackageName;
                // Pins the base email intent to each matching package in turn, so the last match
                // wins.
                if (packageName.Contains("android.email"))
                {
                    emailIntent.SetPackage(packageName);
                }
                else if (Twitter.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.SetType("image/png");
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "@zenvolin") + " www.zenvolin.com");

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
                else if (GooglePlus.Contains(packageName) ||
                         Facebook.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.SetType("image/png");
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
                else if (Email.Contains(packageName))
                {
                    Intent intent = new Intent(Intent.ActionSend);
                    intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                    intent.PutExtra(Intent.ExtraStream, photoUri);
                    intent.PutExtra(Intent.ExtraSubject, title);
                    intent.PutExtra(Intent.ExtraText, string.Format("Join me at {0}! Predict scores, win prizes!", "www.zenvolin.com"));
                    intent.SetType("message/rfc822");

                    intentList.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(pm), resolveInfo.Icon));
                }
            }

            // Same sorting and attachment of the extra entries as the other two Share methods.
            var sorted = intentList.OrderBy(i => i.LoadLabel(pm)).ToArray();
            openInChooser.PutExtra(Intent.ExtraInitialIntents, sorted);
            context.StartActivityForResult(openInChooser, ShareNewsItemRequestCode);
        }
    }
}
