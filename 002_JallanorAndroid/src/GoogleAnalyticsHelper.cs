/*
 * Sends app usage events to Firebase Analytics through one shared instance, created on first
 * access of Instance. Initialize must run first to obtain the FirebaseAnalytics object. Each event
 * method starts from GenerateDefaultEventProperties, adds its own string parameters and logs the
 * Bundle under a fixed event name. Each Firebase call is wrapped in a try whose catch discards the
 * exception, so a call made before Initialize logs nothing rather than throwing.
 */
using System;
using Android.App;
using Android.OS;
using Jallanor.Data.Models;
using Android.Content;
using Firebase.Analytics;
using Jallanor.Data.Models.V2;

namespace Jallanor.Android
{
	public class GoogleAnalyticsHelper
	{
		static string Platform = "Android";

		private static GoogleAnalyticsHelper _instance;
		private FirebaseAnalytics mFirebaseAnalytics;

		public static GoogleAnalyticsHelper Instance
        {
            get
            {
                if (_instance == null) { _instance = new GoogleAnalyticsHelper(); }
                return _instance;
            }
        }
                
		public void Initialize(Context context)
		{
			try
			{
				mFirebaseAnalytics = FirebaseAnalytics.GetInstance(context);
			}
			catch (Exception)
			{
			}
		}

		public void OpenedScreen(Activity activity, string screenName, string screenClass = null)
		{
			try
			{
				// Records screenName against the given activity; a null screenClass is passed
				// through to Firebase unchanged.
				mFirebaseAnalytics.SetCurrentScreen(activity, screenName, screenClass);
			}
			catch (Exception)
			{
			}
		}
			
		public void MadePrediction(ContestGame game, UserPrediction pred, Contest contest = null)
		{
			try
			{
				Bundle properties = GenerateDefaultEventProperties();
				// Every parameter is stored as a string, so IDs and scores are converted with
				// ToString before being added.
				properties.PutString("League", game.League.ToString());
				properties.PutString("Game ID", game.Id.ToString());
				// The Contest ID key is added only when a contest is given.
				if (contest != null) properties.PutString("Contest ID", contest.Id.ToString());
				properties.PutString("Team A", game.TeamA.Name);
				properties.PutString("Team B", game.TeamB.Name);
				properties.PutString("Team A ID", game.TeamA.Id.ToString());
				properties.PutString("Team B ID", game.TeamB.Id.ToString());
				properties.PutString("Team A Score", pred.TeamAScore.ToString());
				properties.PutString("Team B Score", pred.TeamBScore.ToString());

				// Confidence is reduced to three buckets: 120 or 100 gives High, 75 gives Medium,
				// and anything below 50, including negative values, stays Low.
				string confidence = "Low";
				if (pred.Confidence >= 100f)
				{
					confidence = "High";
				}
				else if (pred.Confidence >= 50f)
				{
					confidence = "Medium";
				}
				properties.PutString("Confidence", confidence);

				mFirebaseAnalytics.LogEvent("Made a Prediction", properties);
			} catch { }
		}

		public void Registered(User user, string method)
		{
			try
			{
                Bundle properties = GenerateDefaultEventProperties();
                properties.PutString("Method", method);
                mFirebaseAnalytics.LogEvent("Registered", properties);
			} catch { }
		}

		public void SignedIn(User user, string method)
		{
			try 
			{
				Bundle properties = GenerateDefaultEventProperties();
				properties.PutString("Method", method);
				mFirebaseAnalytics.LogEvent("Signed In", properties);
			}
			catch { }
		}

		public static void OpenedGameList(GameLeague league)
		{

		}

		public static void OpenedGame(ContestGame game, Contest contest = null)
		{

		}

		public static void OpenedContest(Contest contest)
		{

		}

		public static void OpenedContestMoreInfo(Contest contest)
		{

		}            


		/// <summary>
		/// A new Bundle is built on every call, so parameters added for one event never carry over
		/// into another.
		/// </summary>
		public static Bundle GenerateDefaultEventProperties()
		{
			Bundle properties = new Bundle();
			properties.PutString("Platform", Platform);
			return properties;
		}
	}
}
