// Stand-in of the Xamarin.Facebook SDK (core and login): a login signs in a fixed test account and hands its token back through the callback manager (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using Xamarin.Facebook.Login;

namespace Xamarin.Facebook {
	public sealed class AccessToken : Java.Lang.Object {
		internal AccessToken (string token, string userId, ICollection<string> permissions) { Token = token; UserId = userId; Permissions = permissions; }
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string Token { get; }
		public string UserId { get; }
		public ICollection<string> Permissions { get; }
	}

	public sealed class FacebookSdk : Java.Lang.Object {
		public static bool IsInitialized { get; private set; }
		public static void SdkInitialize (Context applicationContext)
		{
			IsInitialized = true;
			Context.Phone.Analytics.Add ("facebook sdk initialized");
		}
	}

	public class FacebookException : Java.Lang.Exception {
		public FacebookException () {}
	}

	public interface IFacebookCallback : IJavaObject, IJavaPeerable {
		void OnCancel ();
		void OnError (FacebookException error);
		void OnSuccess (Java.Lang.Object result);
	}

	public interface ICallbackManager : IJavaObject, IJavaPeerable {
		bool OnActivityResult (int requestCode, int resultCode, Intent data);
	}

	public class CallbackManagerFactory : Java.Lang.Object {
		public static ICallbackManager Create () => new CallbackManager ();
	}

	internal sealed class CallbackManager : Java.Lang.Object, ICallbackManager {
		internal IFacebookCallback Login;
		public bool OnActivityResult (int requestCode, int resultCode, Intent data) =>
			requestCode == LoginManager.RequestCode && LoginManager.Instance.Finish (this, resultCode);
	}
}

namespace Xamarin.Facebook.Login {
	public class LoginResult : Java.Lang.Object {
		public LoginResult (AccessToken accessToken, ICollection<string> recentlyGrantedPermissions, ICollection<string> recentlyDeniedPermissions)
		{
			AccessToken = accessToken;
			RecentlyGrantedPermissions = recentlyGrantedPermissions;
			RecentlyDeniedPermissions = recentlyDeniedPermissions;
		}
		public AccessToken AccessToken { get; }
		public ICollection<string> RecentlyGrantedPermissions { get; }
		public ICollection<string> RecentlyDeniedPermissions { get; }
	}

	public class LoginManager : Java.Lang.Object {
		internal const int RequestCode = 64206;
		internal const string LoginAction = "com.facebook.LOGIN";
		ICollection<string> _permissions = new List<string> ();

		public static LoginManager Instance { get; } = new LoginManager ();

		public virtual void LogOut () => AccessToken.CurrentAccessToken = null;

		public virtual void RegisterCallback (ICallbackManager callbackManager, IFacebookCallback callback) => ((CallbackManager) callbackManager).Login = callback;

		// Opens the (outside) Facebook login screen; the device answers it at once with the test account signed in.
		public virtual void LogInWithReadPermissions (Activity activity, ICollection<string> permissions)
		{
			// Permissions are not checked here, whereas the Facebook SDK throws a
			// FacebookException for a publish or manage permission passed to a read login; Finish
			// later reports every requested one as granted.
			_permissions = permissions?.ToList () ?? new List<string> ();
			activity.StartActivityForResult (new Intent (LoginAction).SetPackage ("com.facebook.katana"), RequestCode);
		}

		internal bool Finish (CallbackManager manager, int resultCode)
		{
			// Any result code but Ok is reported through OnCancel, and this stub never calls
			// OnError, which the Facebook SDK raises when a login fails.
			if (resultCode != (int) Result.Ok) {
				manager.Login?.OnCancel ();
				return true;
			}
			var token = new AccessToken (Environment.GetEnvironmentVariable ("JALLANOR_FB_TOKEN") ?? "fb-test-token",
				Environment.GetEnvironmentVariable ("JALLANOR_FB_USER") ?? "10004", _permissions);
			AccessToken.CurrentAccessToken = token;
			manager.Login?.OnSuccess (new LoginResult (token, _permissions, new List<string> ()));
			return true;
		}
	}
}
