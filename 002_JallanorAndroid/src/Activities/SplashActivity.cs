/*
 * Decides at launch whether to skip sign-in and, if not, runs the login screen until a session
 * exists. Each successful route ends in SignIn or SignedIn: stored credentials, e-mail and
 * password, a Facebook token, or a finished registration. SignIn fetches the user for a token and
 * saves the token result, the token and the user to the JallanorData storage group. SignedIn puts
 * the user and token on the App, registers for push and replaces this activity with MainActivity.
 * ShowProgress swaps the spinner and the login inputs together, so the inputs are hidden while a
 * request runs. The nested dialog fragment uses the host's ShowError and writes the reset e-mail
 * back into the login field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using PerpetualEngine.Storage;
using TinyIoC;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Jallanor.Android.Receivers;
using Jallanor.Data;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace Jallanor.Android.Activities
{
    /// <summary>
    /// Launcher. A stored sign-in goes straight on to MainActivity; otherwise the user signs in by
    /// e-mail and password or Facebook, signs up (RegistrationActivity) or resets a password. A
    /// push notification's deep link and its extras are handed on to MainActivity.
    /// </summary>
    [Activity(Label = "Fan Picks",
        MainLauncher = true,
        Theme = "@style/Theme.Login",
        Icon = "@drawable/ic_launcher",
        ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" },
        DataScheme = SplashActivity.DeepLinkScheme)]
    public class SplashActivity : AppCompatActivity, IFacebookCallback
    {
        // The scheme of the links GcmService puts into its notifications.
        public const string DeepLinkScheme = "gamepicks";

        // Marks the RegistrationActivity request so OnActivityResult can tell it apart, since
        // every other request code is treated as Facebook's.
        private const int RegistrationRequestCode = 1;

        // Created in OnCreate and fed activity results from OnActivityResult; it then calls
        // OnSuccess, OnCancel or OnError on this activity.
        private ICallbackManager _callbackManager;
        // ShowProgress switches these three views as a set: the spinner is visible exactly when
        // the panel and the links are gone.
        private View _progressBar;
        private View _loginPanel;
        private View _links;

        // Casts the Android Application to the app's own App class, which holds the signed-in user
        // and token for other screens.
        public App JallanorApp => (App)Application;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Splash);

            _progressBar = FindViewById(Resource.Id.SplashProgressBar);
            _loginPanel = FindViewById(Resource.Id.SplashLoginPanel);
            _links = FindViewById(Resource.Id.SplashLinks);
            // LinkMovementMethod makes links inside the terms text respond to taps instead of
            // showing as plain styled text.
            FindViewById<TextView>(Resource.Id.LoginTerms).MovementMethod = LinkMovementMethod.Instance;

            // Registered before any button can start a Facebook login, because Facebook reports
            // back only through this manager.
            _callbackManager = CallbackManagerFactory.Create();
            LoginManager.Instance.RegisterCallback(_callbackManager, this);

            FindViewById<Button>(Resource.Id.EmailLoginButton).Click += EmailLoginButtonOnClick;
            // Asks for the public profile and e-mail; the result comes back through
            // OnActivityResult and then OnSuccess.
            FindViewById<Button>(Resource.Id.SplashFacebookLoginButton).Click += (sender, args) =>
                LoginManager.Instance.LogInWithReadPermissions(this, new List<string> { "public_profile", "email" });
            // Started for a result so OnActivityResult can sign the new account in with the token
            // it returns.
            FindViewById(Resource.Id.SignUp).Click += (sender, args) =>
                StartActivityForResult(new Intent(this, typeof(RegistrationActivity)), RegistrationRequestCode);
            FindViewById(Resource.Id.ForgotPassword).Click += (sender, args) =>
                new ForgetPasswordDialogFragment().Show(SupportFragmentManager, "ForgetPassword");

            // MainActivity.Logout deletes the stored token, so a stored user counts only with it.
            var storage = SimpleStorage.EditGroup("JallanorData");
            // SignIn writes both keys; a missing or empty value for either one leads to the login
            // panel.
            var userData = storage.Get("UserData");
            var apiAccessToken = storage.Get("ApiAccessToken");

            if (!string.IsNullOrEmpty(userData) && !string.IsNullOrEmpty(apiAccessToken))
            {
                // Keeps the spinner up while SignedIn starts MainActivity and finishes this
                // activity.
                ShowProgress(true);
                // No server call happens here; the stored user and token are used as they are,
                // without checking them against the server.
                SignedIn(JsonConvert.DeserializeObject<User>(userData), apiAccessToken);
            }
            else
            {
                ShowProgress(false);
                // Analytics records the login screen only when it is actually shown, not when a
                // stored sign-in skips it.
                GoogleAnalyticsHelper.Instance.OpenedScreen(this, "Login", nameof(SplashActivity));
            }
        }

        private void ShowProgress(bool busy)
        {
            // Gone rather than Invisible, so the hidden views take no layout space.
            _progressBar.Visibility = busy ? ViewStates.Visible : ViewStates.Gone;
            _loginPanel.Visibility = busy ? ViewStates.Gone : ViewStates.Visible;
            _links.Visibility = busy ? ViewStates.Gone : ViewStates.Visible;
        }

        private void ShowError(string title, string message)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetPositiveButton("OK", (s, args) => { });
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.Show();
        }

        // An event handler, hence async void; Login catches every exception itself, so none escape
        // from here.
        private async void EmailLoginButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Only the e-mail is trimmed; the password is sent exactly as typed, spaces included.
            var email = FindViewById<EditText>(Resource.Id.Email).Text?.Trim();
            var password = FindViewById<EditText>(Resource.Id.Password).Text;

            // A null or empty field stops here without a request, e.g. an e-mail of only spaces
            // trims to "" and fails.
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
            {
                ShowError("Login Failed", "Email and password are required.");
                return;
            }

            // The "Email" label is used only for the analytics sign-in event.
            await Login(new TokenRequest
            {
                GrantType = "password",
                Email = email,
                Password = password,
                RegistrationSource = RegistrationSource.Mobile,
                RegistrationSourceId = "Android"
            }, "Email");
        }

        /// <summary>
        /// Exchanges the request for an API token, then signs in with it. Errors show the server's
        /// message.
        /// </summary>
        private async Task Login(TokenRequest tokenRequest, string method)
        {
            // Shown before the request; every failure path below hides it again, while success
            // leaves it up as the activity finishes.
            ShowProgress(true);

            // The service is disposed when this block ends, after SignIn has also used it for
            // GetUser.
            using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
            {
                try
                {
                    // Exchanges the credentials or the Facebook token for the token result that
                    // SignIn then checks and stores.
                    var tokenResult = await service.Login(tokenRequest);
                    await SignIn(service, tokenResult, method);
                }
                catch (JallanorApiException apiEx)
                {
                    // API errors show their own message, including the one SignIn throws when no
                    // user comes back.
                    ShowProgress(false);
                    ShowError("Login Failed", apiEx.Message);
                }
                catch (Exception)
                {
                    // Any other failure, such as a network error, gets only this generic text.
                    ShowProgress(false);
                    ShowError("Login Failed", "We are unable to sign you in at this time. Please try again later.");
                }
            }
        }

        /// <summary>
        /// Fetches the token's user and stores both, under the keys App and MainActivity.Logout
        /// use.
        /// </summary>
        private async Task SignIn(IUserService service, AccessTokenResult tokenResult, string method)
        {
            // The user is fetched with the new token before anything is stored, so a failure here
            // leaves storage unchanged.
            var user = await service.GetUser(tokenResult.Token);

            if (user == null)
            {
                // Thrown as a JallanorApiException so that both callers show this text rather than
                // their generic one.
                throw new JallanorApiException("Your sign-in was not accepted. Please sign in again.");
            }

            var storage = SimpleStorage.EditGroup("JallanorData");
            // Both the full token result and the bare token are kept; OnCreate checks only
            // ApiAccessToken and UserData.
            storage.Put("AccessTokenResult", JsonConvert.SerializeObject(tokenResult));
            storage.Put("ApiAccessToken", tokenResult.Token);
            storage.Put("UserData", JsonConvert.SerializeObject(user));

            // method is "Email", "Facebook" or "Registration", depending on which path called.
            GoogleAnalyticsHelper.Instance.SignedIn(user, method);
            SignedIn(user, tokenResult.Token);
        }

        /// <summary>
        /// Sets the app's user and token, registers for push and opens the main screen with the
        /// deep link this activity was started with, if any.
        /// </summary>
        private void SignedIn(User user, string apiAccessToken)
        {
            // Set before MainActivity starts, so it finds the session on the App.
            JallanorApp.User = user;
            JallanorApp.ApiAccessToken = apiAccessToken;

            // A push registration failure is not allowed to stop sign-in; MainActivity still
            // opens.
            try
            {
                GcmService.Register(this);
            }
            catch (Exception)
            {
                // A device without Google Play services gets no push notifications.
            }

            var intent = new Intent(this, typeof(MainActivity));
            // Intent is the one that launched this activity, e.g. a notification tap carrying a
            // gamepicks link.
            var data = Intent.Data;

            // Only links in this app's own scheme are passed on; data in any other scheme is
            // dropped and MainActivity opens plainly.
            if (data != null && data.Scheme == DeepLinkScheme)
            {
                intent.SetData(data);

                // Extras are copied only together with a matching link, so a plain launch passes
                // none on.
                if (Intent.Extras != null)
                {
                    intent.PutExtras(Intent.Extras);
                }
            }

            StartActivity(intent);
            // Finishing removes this activity from the back stack, so Back from MainActivity does
            // not return to login.
            Finish();
        }

        // async void override; the registration branch catches all of its own exceptions.
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Any other request is the Facebook login's, whose callback the manager calls.
            if (requestCode != RegistrationRequestCode)
            {
                _callbackManager.OnActivityResult(requestCode, (int)resultCode, data);
                return;
            }

            // RegistrationActivity returns the new account's token result as JSON.
            if (resultCode == Result.Ok && data != null)
            {
                // Reached only for Result.Ok with data; a cancelled registration leaves the login
                // screen unchanged.
                ShowProgress(true);

                using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
                {
                    try
                    {
                        // A missing or malformed AccessToken extra throws here and is reported
                        // with the generic message.
                        var tokenResult = JsonConvert.DeserializeObject<AccessTokenResult>(data.GetStringExtra("AccessToken"));
                        await SignIn(service, tokenResult, "Registration");
                    }
                    catch (Exception ex)
                    {
                        ShowProgress(false);
                        // Same split as Login: API errors show their own message, and any other
                        // failure shows the generic one.
                        ShowError("Login Failed", ex is JallanorApiException ? ex.Message : "We are unable to sign you in at this time. Please try again later.");
                    }
                }
            }
        }

        #region IFacebookCallback

        // A successful Facebook login becomes a "facebook" grant. The SDK token goes to the API,
        // and the Facebook user id is sent as the registration source id, where e-mail login sends
        // "Android".
        public async void OnSuccess(Java.Lang.Object result)
        {
            var accessToken = ((LoginResult)result).AccessToken;

            await Login(new TokenRequest
            {
                GrantType = "facebook",
                Token = accessToken.Token,
                RegistrationSource = RegistrationSource.Mobile,
                RegistrationSourceId = accessToken.UserId
            }, "Facebook");
        }

        // Cancelling the Facebook dialog leaves the login screen as it was and shows no message.
        public void OnCancel()
        {
        }

        public void OnError(FacebookException error)
        {
            // SDK failures are reported here directly and never reach Login.
            ShowError("Facebook Login Failed", error.Message);
        }

        #endregion

        /// <summary>
        /// Resets a password in two steps: a code is sent to the e-mail address, then the code and
        /// the new password set it.
        /// </summary>
        public class ForgetPasswordDialogFragment : DialogFragment
        {
            /// <summary>
            /// Set in OnCreateView and used by Field and the click handlers to find the dialog's
            /// inputs.
            /// </summary>
            private View _view;

            /// <summary>
            /// Needs the dialog to be shown from SplashActivity, as the ForgotPassword handler
            /// does, to reach ShowError and the login e-mail field.
            /// </summary>
            private SplashActivity Splash => (SplashActivity)Activity;

            public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            {
                _view = inflater.Inflate(Resource.Layout.ForgetPassword, container, false);
                _view.FindViewById<Button>(Resource.Id.SendCode).Click += SendCodeOnClick;
                _view.FindViewById<Button>(Resource.Id.Reset).Click += ResetOnClick;
                return _view;
            }

            /// <summary>
            /// Trims the text and turns null into "", so callers can test Length &gt; 0; e.g. "  "
            /// gives "" and counts as empty.
            /// </summary>
            private string Field(int id) => _view.FindViewById<EditText>(id).Text?.Trim() ?? string.Empty;

            private async void SendCodeOnClick(object sender, EventArgs eventArgs)
            {
                var email = Field(Resource.Id.Email);

                // On success the code and new-password inputs are revealed; an invalid or failed
                // request leaves them hidden.
                if (await Run("Email is required.", email.Length > 0, service => service.RequestResetPasswordCode(email)))
                {
                    _view.FindViewById(Resource.Id.VerificationDetails).Visibility = ViewStates.Visible;
                    Toast.MakeText(Activity, "A reset code has been sent to " + email + ".", ToastLength.Long).Show();
                }
            }

            private async void ResetOnClick(object sender, EventArgs eventArgs)
            {
                var email = Field(Resource.Id.Email);
                // Passwords are not trimmed and must match exactly, e.g. "abc" and "abc " do not
                // match.
                var password = _view.FindViewById<EditText>(Resource.Id.Password).Text ?? string.Empty;
                var confirmPassword = _view.FindViewById<EditText>(Resource.Id.ConfirmPassword).Text ?? string.Empty;
                var valid = email.Length > 0 && Field(Resource.Id.Code).Length > 0 && password.Length > 0 && password == confirmPassword;

                if (await Run("Email, code and matching passwords are required.", valid,
                    service => service.RequestResetPassword(email, Field(Resource.Id.Code), password, confirmPassword)))
                {
                    Toast.MakeText(Activity, "Your password has been reset.", ToastLength.Long).Show();
                    // Copies the e-mail into the login form so the user can sign in with the new
                    // password straight away.
                    Splash.FindViewById<EditText>(Resource.Id.Email).Text = email;
                    // Dismissed only on success; after a failure the dialog stays open for another
                    // try.
                    Dismiss();
                }
            }

            /// <summary>
            /// Runs the call when the input is valid; false when it is not or the call failed,
            /// after showing why.
            /// </summary>
            private async Task<bool> Run(string invalidMessage, bool valid, Func<IUserService, Task> call)
            {
                // Invalid input never resolves a service and never calls the server.
                if (!valid)
                {
                    Splash.ShowError("Reset Password", invalidMessage);
                    return false;
                }

                // Each call resolves its own service and disposes it when the block ends.
                using (var service = TinyIoCContainer.Current.Resolve<IUserService>())
                {
                    try
                    {
                        await call(service);
                        return true;
                    }
                    catch (JallanorApiException apiEx)
                    {
                        Splash.ShowError("Reset Password Failed", apiEx.Message);
                    }
                    catch (Exception)
                    {
                        Splash.ShowError("Reset Password Failed", "We are unable to reset your password at this time. Please try again later.");
                    }

                    // Reached after either catch, once the error dialog has been shown.
                    return false;
                }
            }
        }
    }
}
