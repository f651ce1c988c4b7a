/*
 * Collects sign-up details, checks whether a username is free, and submits a new account through
 * an IUserService taken from the TinyIoC container for each request. Button handlers are attached
 * in OnResume and detached in OnPause, so each resume adds exactly one subscription. The
 * availability check keeps its CancellationTokenSource in a field so that a newer tap cancels the
 * older request. A successful registration passes the serialized token result back to the caller
 * as an Ok result before finishing, and leaving through the Up button returns Canceled. Each
 * validation failure shows a dialog whose OK button puts the cursor in the field at fault through
 * FocusField.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using System.Threading;
using Jallanor.Data.Services;
using Jallanor.Data.Models;
using Jallanor.Data;
using Android.Views.InputMethods;

namespace Jallanor.Android.Activities
{
    [Activity(Label = "The Crowd's Line", Theme = "@style/Theme.Login", Icon = "@drawable/ic_launcher", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
    public class RegistrationActivity : AppCompatActivity
    {
        /// <summary>
        /// Source for the availability check now in flight, or null when none is running. A new
        /// check cancels whatever source is stored here before replacing it.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;

        public App JallanorApp
        {
            get { return (App)Application; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Registration);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = "Create A New Account";
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // LinkMovementMethod makes the links inside the terms text respond to taps.
            FindViewById<TextView>(Resource.Id.termsText).MovementMethod = LinkMovementMethod.Instance;

            GoogleAnalyticsHelper.Instance.OpenedScreen(this, "Register", "RegistrationActivity");
		}

		protected override void OnResume()
        {
            base.OnResume();
            var registerButton = FindViewById<Button>(Resource.Id.submitButton);
            var checkUsernameButton = FindViewById<Button>(Resource.Id.checkUsernameButton);
			// Handlers are added here and removed in OnPause, so pausing and resuming never leaves
			// a button with two subscriptions that would send a request twice.
			registerButton.Click += RegisterButtonOnClick;
            checkUsernameButton.Click += CheckUsernameAvailabilityButton_Click;
		}

		protected override void OnPause()
        {
            var registerButton = FindViewById<Button>(Resource.Id.submitButton);
            var checkUsernameButton = FindViewById<Button>(Resource.Id.checkUsernameButton);
			registerButton.Click -= RegisterButtonOnClick;
			checkUsernameButton.Click -= CheckUsernameAvailabilityButton_Click;
            base.OnPause();
        }

		private async void CheckUsernameAvailabilityButton_Click(Object sender, EventArgs eventArgs)
		{
			var username = FindViewById<EditText>(Resource.Id.username);
			var firstNameField = FindViewById<EditText>(Resource.Id.firstName);
			var lastNameField = FindViewById<EditText>(Resource.Id.lastName);

			// Only the username is required for this check. First and last name are sent as typed,
			// even when they are empty.
			if (string.IsNullOrEmpty(username.Text))
			{
				var builder = new AlertDialog.Builder(this);
				builder.SetPositiveButton("OK", (s, args) => { FocusField(username); });
				builder.SetTitle("Error");
				builder.SetMessage("Username is required.");
				builder.Show();
				return;
			}


			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Cancel();
			}

			// The local copy lets the catch and finally blocks tell whether this call's source is
			// still the stored one after a later tap has replaced the field.
			var cancellationTokenSource = _cancellationTokenSource = new CancellationTokenSource();

			var spinner = new ProgressDialog(this, Resource.Style.Theme_CustomProgressDialog);
			spinner.SetTitle("Checking username availability");
			spinner.SetMessage("Please Wait");
			// The dialog cannot be cancelled, so the user cannot dismiss it while the request
			// runs. Every exit path below dismisses it.
			spinner.SetCancelable(false);
			spinner.Indeterminate = true;
			spinner.Show();

			// The service is disposed when the using block ends, after the awaited call has
			// completed or failed.
			using (var service = TinyIoC.TinyIoCContainer.Current.Resolve<IUserService>())
			{
				try
				{
					var resultString = await service.CheckAvailability(_cancellationTokenSource.Token, firstNameField.Text, lastNameField.Text, username.Text);

					// The response is read as a JSON object. If the IsAvailable key is missing,
					// the check is treated as failed.
					var result = JsonConvert.DeserializeObject<Dictionary<string, object>>(resultString);

					if (result.ContainsKey("IsAvailable"))
					{
						//result was successful
						var availability = (bool)result["IsAvailable"];
						var msg = base.FindViewById<TextView>(Resource.Id.usernameMessage);
                        if (availability)
                        {
							msg.Text = string.Format("{0} is available.", username.Text);
							msg.Visibility = ViewStates.Visible;
							spinner.Dismiss();
							return;
						}
                        else
                        {
							var errorMessage = username.Text + " is already taken.";
							if (result.ContainsKey("UsernameSuggestions"))
							{
								errorMessage += " Here are some username suggestions:";
								// The suggestions value is serialized again and parsed as a string
								// array, and each entry is appended on its own line. For example,
								// two suggestions give the taken message followed by two names on
								// separate lines.
								var suggestions = JsonConvert.DeserializeObject<String[]>(result["UsernameSuggestions"].ToString());
								foreach (var suggestion in suggestions)
								{
									errorMessage += "\n" + suggestion;
								}
							}
							msg.Text = errorMessage;
							msg.Visibility = ViewStates.Visible;
							spinner.Dismiss();
							return;
						}

                    }
                    else
                    {
						spinner.Dismiss();
						var builder = new AlertDialog.Builder(this);
						builder.SetPositiveButton("OK", (s, args) => { return; });
						builder.SetTitle("Checking Username Availability Failed");
						builder.SetMessage("We are unable to check availability for you at this time. Please try again later.");
						builder.Show();
						return;
                    }
                }
				catch (OperationCanceledException) when (cancellationTokenSource.IsCancellationRequested)
				{
					// A newer check replaced this one and answers instead.
					spinner.Dismiss();
					return;
				}
				catch (Exception e)
				{
					// Any other failure, including a JSON parse error or a bad cast, shows the
					// same generic message as a response without the IsAvailable key.
					spinner.Dismiss();
					var builder = new AlertDialog.Builder(this);
					builder.SetPositiveButton("OK", (s, args) => { return; });
					builder.SetTitle("Checking Username Availability Failed");
					builder.SetMessage("We are unable to check availability for you at this time. Please try again later.");
					builder.Show();
					return;
				}
				finally
				{
					// Clearing the source here means a later tap never cancels a request that
					// already finished. A cancelled earlier call leaves the newer check's source.
					if (_cancellationTokenSource == cancellationTokenSource)
					{
						_cancellationTokenSource = null;
					}
				}
			}

		}

		private async void RegisterButtonOnClick(object sender, EventArgs eventArgs)
        {
			var username = FindViewById<EditText>(Resource.Id.username);
			var firstNameField = FindViewById<EditText>(Resource.Id.firstName);
			var lastNameField = FindViewById<EditText>(Resource.Id.lastName);
			var email = FindViewById<EditText>(Resource.Id.email);
			var password = FindViewById<EditText>(Resource.Id.password);
			var confirmPassword = FindViewById<EditText>(Resource.Id.confirmPassword);
            // Checks run in the order the fields appear on screen and stop at the first failure,
            // so only one error dialog shows at a time.
            if (string.IsNullOrEmpty(firstNameField.Text))
            {
                var builder = new AlertDialog.Builder(this);
                builder.SetPositiveButton("OK", (s, args) => { FocusField(firstNameField); });
                builder.SetTitle("Error");
                builder.SetMessage("First name is required.");
                builder.Show();
                return;
            }

            if (string.IsNullOrEmpty(lastNameField.Text))
            {
                var builder = new AlertDialog.Builder(this);
                builder.SetPositiveButton("OK", (s, args) => { FocusField(lastNameField); });
                builder.SetTitle("Error");
                builder.SetMessage("Last name is required.");
                builder.Show();
                return;
            }

            if (string.IsNullOrEmpty(username.Text))
			{
				var builder = new AlertDialog.Builder(this);
				builder.SetPositiveButton("OK", (s, args) => { FocusField(username); });
				builder.SetTitle("Error");
				builder.SetMessage("Username is required.");
				builder.Show();
				return;
			}

			if (string.IsNullOrEmpty(email.Text))
			{
				var builder = new AlertDialog.Builder(this);
				builder.SetPositiveButton("OK", (s, args) => { FocusField(email); });
				builder.SetTitle("Error");
				builder.SetMessage("Email is required.");
				builder.Show();
				return;
			}

			// Length is counted in characters. A three-character password such as abc fails, and a
			// four-character one passes.
			if (password.Text.Length < 4)
			{
				var builder = new AlertDialog.Builder(this);
				builder.SetPositiveButton("OK", (s, args) => { FocusField(password); });
				builder.SetTitle("Error");
				builder.SetMessage("Password must be at least 4 characters.");
				builder.Show();
				return;
			}

			// This is compared only after the length check, so two mismatched short passwords
			// report the length error first.
			if (password.Text != confirmPassword.Text)
			{
				var builder = new AlertDialog.Builder(this);
				builder.SetPositiveButton("OK", (s, args) => { FocusField(confirmPassword); });
				builder.SetTitle("Error");
				builder.SetMessage("Passwords must match.");
				builder.Show();
				return;
			}

            //register
            var spinner = new ProgressDialog(this, Resource.Style.Theme_CustomProgressDialog);
			spinner.SetTitle("Submitting");
			spinner.SetMessage("Please Wait");
			spinner.SetCancelable(false);
			spinner.Indeterminate = true;
			spinner.Show();

	        using (var service = TinyIoC.TinyIoCContainer.Current.Resolve<IUserService>())
	        {
		        try
		        {
			        // On success the returned object carries the Token that is used below to fetch
			        // the user for analytics.
			        var result = await service.Register(email.Text, password.Text, confirmPassword.Text, username.Text, firstNameField.Text, lastNameField.Text, "", RegistrationSource.Mobile, "Android");
			        spinner.Dismiss();
			        // Return to login and finish
			        var extraIntent = new Intent();
                    // The caller receives the whole result serialized as JSON under the
                    // AccessToken extra. SetResult runs before the analytics call, so the Ok
                    // result stands even if that call fails.
                    extraIntent.PutExtra("AccessToken", JsonConvert.SerializeObject(result));
                    SetResult(Result.Ok, extraIntent);

			        try
			        {
				        // Analytics is best effort. Any failure while fetching the user is
				        // swallowed, so the screen still finishes.
				        var user = await service.GetUser(result.Token);
			            GoogleAnalyticsHelper.Instance.Registered(user, "Email");
                    }
			        catch
			        {
				        // Ignored
			        }
			        // Finish returns to the calling activity with the Ok result set above.
			        Finish();
		        }
		        catch (JallanorApiException apiEx)
		        {
			        spinner.Dismiss();
			        // ApiError.NoNetwork shows the service's own message to the user. Every other
			        // code falls back to the generic text.
			        if (apiEx.Code == (int)ApiError.NoNetwork)
			        {
                        var builder = new AlertDialog.Builder(this);
				        builder.SetPositiveButton("OK", (s, args) => { return; });
				        builder.SetTitle("Registration Failed");
				        builder.SetMessage(apiEx.Message);
				        builder.Show();
			        }
			        else
			        {
                        var builder = new AlertDialog.Builder(this);
				        builder.SetPositiveButton("OK", (s, args) => { return; });
				        builder.SetTitle("Registration Failed");
				        builder.SetMessage("We are unable to create an account for you at this time. Please try again later.");
				        builder.Show();
			        }
		        }
		        catch (Exception ex)
		        {
			        spinner.Dismiss();
			        var builder = new AlertDialog.Builder(this);
			        builder.SetPositiveButton("OK", (s, args) => { return; });
			        builder.SetTitle("Registration Failed");
			        builder.SetMessage("We are unable to create an account for you at this time. Please try again later.");
			        builder.Show();
		        }
	        }
		}

		private void FocusField(EditText field)
		{
			// RequestFocusFromTouch takes focus even in touch mode, and SelectAll lets the next
			// keystroke replace the current text. ShowSoftInput with the Implicit flag then asks
			// for the keyboard.
			field.RequestFocusFromTouch();
			field.SelectAll();
			var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
			inputManager.ShowSoftInput(field, ShowFlags.Implicit);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case global::Android.Resource.Id.Home:
					// Up counts as cancelling, so the caller gets Canceled and no AccessToken
					// extra.
					SetResult(Result.Canceled);
					Finish();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
            }
		}
    }
}
