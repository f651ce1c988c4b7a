/*
 * A dialog that lets the user pick low, medium or high confidence and write a comment, showing how
 * many of 280 characters are left, then passes the result to a callback. OnCreate reads the
 * starting confidence, rationale and retain flag from Arguments and loads a comma-separated word
 * list from an asset. OnCreateView then looks up the views, wires the listeners and checks the
 * radio button that matches the starting confidence. The change handlers keep the three buttons
 * mutually exclusive, drive their scale animations and label colours, and record the last one in
 * currentSelected. Done refuses comments that contain a listed word, and otherwise submits 1, 50
 * or 100.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Views.Animations;
using Android.Widget;
using Java.Interop;
using System.Collections.Generic;
using Debug = System.Diagnostics.Debug;

namespace Jallanor.Android
{
	public class ConfidenceCommentDialogFragment : DialogFragment, ITextWatcher, View.IOnClickListener
	{
		public static string TAG = "ConfidenceCommentDialogFragment";
		private static readonly string InstanceKey = "instant_key";
		/// <summary>
		/// Scale factors used by the grow and shrink animations of the selected confidence button.
		/// </summary>
		private static readonly float BIGGER = 1.5f;
		private static readonly float DEFAULT = 1f;
		/// <summary>
		/// Used only for the remaining-character counter, as 280 minus the current text length.
		/// </summary>
		private static readonly int MAX_CHARACTER_ALLOWED = 280;

		private RadioButton btnLow, btnMedium, btnHigh;
		private TextView tvLow, tvMedium, tvHigh, tvDefault, tvCharCounter;
		private EditText etComment;
		private Button btnDone, btnSkip;
		private Button btnLowSupport, btnMediumSupport, btnHighSupport;
		private TextView errorBanner;

		private ITextWatcher mTextEditorWatcher;
		private ScaleAnimation scaleDown, scaleUp;
		private TranslateAnimation bannerAnimate;

		private View panelComment;

		/// <summary>
		/// Receives the confidence and the rationale and is invoked just before Dismiss: on Done
		/// with 1, 50 or 100, on Skip with the starting values.
		/// </summary>
		internal Action<float, string> OnSubmit;
		/// <summary>
		/// Last radio button whose checked state changed. The handlers compare it to decide whether
		/// to clear the other buttons, and Done reads it to choose the confidence.
		/// </summary>
		private RadioButton currentSelected;
		/// <summary>
		/// Filled in OnCreate and matched as whole words against the comment on Done.
		/// </summary>
		private List<string> BlacklistedTexts = new List<string>();

		#region Dialog Properties
		/// <summary>
		/// Starting values from Arguments: the confidence, the earlier comment, and whether Skip
		/// should leave the prediction untouched.
		/// </summary>
		private float Confidence;
		private string Rationale;
		private bool RetainPrediction;
		#endregion

		public ConfidenceCommentDialogFragment(Action<float, string> onSubmit)
		{
			OnSubmit = onSubmit;
		}

		/// <summary>
		/// Public and empty, as the system recreates the dialog through this constructor; the
		/// activity then hands the callback back.
		/// </summary>
		public ConfidenceCommentDialogFragment()
		{
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Arguments must be set before the dialog is created; keys that are missing read as 0,
			// null and false.
			Confidence = Arguments.GetFloat("confidence");
			Rationale = Arguments.GetString("rationale");
			RetainPrediction = Arguments.GetBoolean("retainPrediction");

			// The asset holds comma-separated entries. Each entry is trimmed and blank ones are
			// dropped, so "a, b,," yields a and b.
			Stream blockedWordsFile = Activity.Assets.Open("blacklisted_words.txt");
			string blacklistedWordsString;
			using (StreamReader reader = new StreamReader(blockedWordsFile))
			{
				blacklistedWordsString = reader.ReadToEnd();
			}

			if (!string.IsNullOrEmpty(blacklistedWordsString))
			{
				string[] words = blacklistedWordsString.Split(',');
				foreach (string word in words)
				{
					string textToBeFiltered = word.Trim();
					if (!string.IsNullOrWhiteSpace(textToBeFiltered))
					{
						BlacklistedTexts.Add(textToBeFiltered);
					}
				}
			}
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.dialog_confidence_score, container, false);
			// The keyboard starts hidden, and PanelComment_Click opens it on demand.
			Dialog.Window.SetSoftInputMode(SoftInput.StateHidden);

			// Must run before the listener wiring below, which uses the fields it sets.
			InitializeVariablesAndAnimations(view);

			etComment.AddTextChangedListener(this);
			btnLow.CheckedChange += BtnLow_CheckedChange;
			btnMedium.CheckedChange += BtnMedium_CheckedChange;
			btnHigh.CheckedChange += BtnHigh_CheckedChange;
			btnLowSupport.Click += BtnLowSupport_Click;
			btnMediumSupport.Click += BtnMediumSupport_Click;
			btnHighSupport.Click += BtnHighSupport_Click;

			// 100 or more checks High, 50 up to under 100 checks Medium, 1 up to under 50 checks
			// Low, and anything below 1, including the 0 of a missing argument, falls back to
			// Medium. The handlers are already wired, so this check also plays the animation and
			// sets the colour.
			if (Confidence >= 100)
			{
				btnHigh.Checked = true;
			}
			else if (Confidence >= 50)
			{
				btnMedium.Checked = true;
			}
			else if (Confidence >= 1)
			{
				btnLow.Checked = true;
			}
			else
			{
				btnMedium.Checked = true;
			}

			btnDone.SetOnClickListener(this);
			btnSkip.SetOnClickListener(this);

			if (RetainPrediction)
			{
				// With RetainPrediction, Skip closes without calling OnSubmit, so it is labelled
				// CANCEL.
				btnSkip.Text = "CANCEL";
			}

			if (!String.IsNullOrEmpty(Rationale))
			{
				etComment.Text = Rationale;
				// Setting Text already raises OnTextChanged, because this fragment is registered
				// as the watcher, so the counter is written there as well; a 30-character
				// rationale shows 250.
				tvCharCounter.Text = (MAX_CHARACTER_ALLOWED - Rationale.Length).ToString();
			}

			panelComment.Click += PanelComment_Click;

			return view;
		}

		/// <summary>
		/// Runs both when High is checked and when another handler unchecks it. When switching from
		/// Medium, unchecking Medium runs Medium's handler, which shrinks Medium and resets
		/// currentSelected to itself; this method then marks High as current.
		/// </summary>
		private void BtnHigh_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			// Setting a button that is already unchecked raises no event, so only the previously
			// checked button reacts.
			if (currentSelected != btnHigh)
			{
				btnLow.Checked = false;
				btnMedium.Checked = false;
			}
			SetHighGroupEnabled(e.IsChecked);
			currentSelected = btnHigh;
		}

		/// <summary>
		/// Same scheme as the High handler.
		/// </summary>
		private void BtnMedium_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (currentSelected != btnMedium)
			{
				btnLow.Checked = false;
				btnHigh.Checked = false;
			}
			SetMediumGroupEnabled(e.IsChecked);
			currentSelected = btnMedium;
		}

		/// <summary>
		/// Same scheme as the High handler.
		/// </summary>
		private void BtnLow_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (currentSelected != btnLow)
			{
				btnMedium.Checked = false;
				btnHigh.Checked = false;
			}
			SetLowGroupEnabled(e.IsChecked);
			currentSelected = btnLow;
		}

		/// <summary>
		/// A tap here can only check Low, never uncheck it, so one of the three buttons always
		/// stays selected.
		/// </summary>
		private void BtnLowSupport_Click(object sender, EventArgs e)
		{
			if (btnLow.Checked)
			{
				return;
			}
			btnLow.Checked = !btnLow.Checked;
		}

		private void BtnMediumSupport_Click(object sender, EventArgs e)
		{
			if (btnMedium.Checked)
			{
				return;
			}
			btnMedium.Checked = !btnMedium.Checked;
		}

		private void BtnHighSupport_Click(object sender, EventArgs e)
		{
			if (btnHigh.Checked)
			{
				return;
			}
			btnHigh.Checked = !btnHigh.Checked;
		}

		/// <summary>
		/// IsAcceptingText serves as the test for whether the keyboard is up; when it is not, focus
		/// moves to the comment box and the keyboard is forced open.
		/// </summary>
		private void PanelComment_Click(object sender, EventArgs e)
		{
			InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

			if (!inputMethodManager.IsAcceptingText) //if the keyboard is not shown
			{
				etComment.RequestFocus();
				inputMethodManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
			}
		}

		private void InitializeVariablesAndAnimations(View view)
		{
			btnLow = view.FindViewById<RadioButton>(Resource.Id.btnLowConfidence);
			btnMedium = view.FindViewById<RadioButton>(Resource.Id.btnMediumConfidence);
			btnHigh = view.FindViewById<RadioButton>(Resource.Id.btnHighConfidence);
			btnLowSupport = view.FindViewById<Button>(Resource.Id.btnLowSupport);
			btnMediumSupport = view.FindViewById<Button>(Resource.Id.btnMediumSupport);
			btnHighSupport = view.FindViewById<Button>(Resource.Id.btnHighSupport);
			btnDone = view.FindViewById<Button>(Resource.Id.btnComment);
			btnSkip = view.FindViewById<Button>(Resource.Id.btnSkipComment);

			tvLow = view.FindViewById<TextView>(Resource.Id.tvLowConfidence);
			tvMedium = view.FindViewById<TextView>(Resource.Id.tvMediumConfidence);
			tvHigh = view.FindViewById<TextView>(Resource.Id.tvHighConfidence);
			tvDefault = view.FindViewById<TextView>(Resource.Id.tvDefaultConfidence);
			etComment = view.FindViewById<EditText>(Resource.Id.etComment);
			tvCharCounter = view.FindViewById<TextView>(Resource.Id.tvCharCounter);
			errorBanner = view.FindViewById<TextView>(Resource.Id.tvErrorBanner);

			panelComment = view.FindViewById<View>(Resource.Id.panelComment);

			InitializeAnimations();
		}

		private void InitializeAnimations()
		{
			// The selected button scales up to 1.5x around its centre and holds that size; scaleDown
			// scales it back.
			scaleUp = new ScaleAnimation(DEFAULT, BIGGER, DEFAULT, BIGGER, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
			scaleUp.Duration = 200;
			scaleUp.FillAfter = true;
			scaleDown = new ScaleAnimation(BIGGER, DEFAULT, BIGGER, DEFAULT, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
			bannerAnimate = new TranslateAnimation(0, 0, 0, errorBanner.Height);
			bannerAnimate.Duration = 300;
			bannerAnimate.FillAfter = true;
		}

		/// <summary>
		/// Acts only on a Gone view: it makes the view visible and slides it up into place from one
		/// fragment-view height below.
		/// </summary>
		private void SlideUp(View view)
		{
			if (view.Visibility == ViewStates.Gone)
			{
				view.Visibility = ViewStates.Visible;
				TranslateAnimation animate = new TranslateAnimation(0, 0, View.Height, 0);
				animate.Duration = 300;
				animate.FillAfter = false; //so it gets the dimension from the xml file
				view.StartAnimation(animate);
			}
		}

		/// <summary>
		/// Acts only on a visible view: it hides the view at once, then plays a slide down by the
		/// view's own height. Every text edit calls this, so typing clears the error banner.
		/// </summary>
		private void SlideDown(View view)
		{
			if (view.Visibility == ViewStates.Visible)
			{
				view.Visibility = ViewStates.Gone;
				TranslateAnimation animate = new TranslateAnimation(0, 0, 0, view.Height);
				animate.Duration = 300;
				animate.FillAfter = false; //so it gets the dimension from the xml file
				view.StartAnimation(animate);
			}
		}
		/////////////////////////
		///ITextWatcher override

		public void AfterTextChanged(IEditable s)
		{
		}

		public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
		{
		}

		public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
		{
			int length = s.Length();
			// Shows the remaining characters; at 300 characters this reads -20.
			tvCharCounter.Text = (MAX_CHARACTER_ALLOWED - length).ToString();
			SlideDown(errorBanner);
		}

		public void OnClick(View v)
		{
			if (v == btnSkip)
			{
				InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
				inputMethodManager.HideSoftInputFromWindow(etComment.WindowToken, HideSoftInputFlags.None);

				if (!RetainPrediction)
				{
					// Skip ignores the current selection and text, submitting the starting
					// confidence, or 50 when that is 0 or less, with the starting rationale.
					OnSubmit(Confidence > 0 ? Confidence : 50, Rationale);
				}
				Dismiss();
			}
			else if (v == btnDone)
			{
				InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
				inputMethodManager.HideSoftInputFromWindow(etComment.WindowToken, HideSoftInputFlags.None);

				// The trimmed text is both what gets checked and what gets submitted.
				string enteredRationale = etComment.Text.Trim();

				var doesCommentContainBlacklistedWords = false;
				foreach (string blacklistedWord in BlacklistedTexts)
				{
					// Each word must match as a whole word: the \b anchors do this, and
					// Regex.Escape keeps characters such as '.' literal. For example, "cat"
					// matches "a cat!" but not "category".
					if (Regex.IsMatch(enteredRationale.ToLower(),
					                  @"\b" + Regex.Escape(blacklistedWord) + @"\b",
					                  RegexOptions.IgnoreCase))
					{
						doesCommentContainBlacklistedWords = true;
						break;
					}
				}

				// On a match the dialog stays open with the banner showing, and nothing is
				// submitted.
				if (doesCommentContainBlacklistedWords)
				{
					if (errorBanner.Visibility == ViewStates.Gone)
					{
						SlideUp(errorBanner);
					}
					return;
				}
				// Stays 0 only while currentSelected is still null.
				var confidenceValue = 0;
				if (currentSelected == btnLow)
				{
					confidenceValue = 1;
				}
				else if (currentSelected == btnMedium)
				{
					confidenceValue = 50;
				}
				else if (currentSelected == btnHigh)
				{
					confidenceValue = 100;
				}

				OnSubmit(confidenceValue, enteredRationale);
				Dismiss();
			}
		}

		/// <summary>
		/// Checked state drives the 1.5x scale and the label colour. The medium version also
		/// recolours tvDefault; otherwise the three methods differ only in their views.
		/// </summary>
		private void SetLowGroupEnabled(bool enabled)
		{
			if (enabled)
			{
				btnLow.StartAnimation(scaleUp);
				tvLow.SetTextColor(Resources.GetColor(Resource.Color.deepSkyBlue));
			}
			else
			{
				btnLow.StartAnimation(scaleDown);
				tvLow.SetTextColor(Resources.GetColor(Resource.Color.mediumGrey));
			}
		}

		private void SetMediumGroupEnabled(bool enabled)
		{
			if (enabled)
			{
				btnMedium.StartAnimation(scaleUp);
				tvMedium.SetTextColor(Resources.GetColor(Resource.Color.deepSkyBlue));
				tvDefault.SetTextColor(Resources.GetColor(Resource.Color.deepSkyBlue));
			}
			else
			{
				btnMedium.StartAnimation(scaleDown);
				tvMedium.SetTextColor(Resources.GetColor(Resource.Color.mediumGrey));
				tvDefault.SetTextColor(Resources.GetColor(Resource.Color.mediumGrey));
			}
		}

		private void SetHighGroupEnabled(bool enabled)
		{
			if (enabled)
			{
				btnHigh.StartAnimation(scaleUp);
				tvHigh.SetTextColor(Resources.GetColor(Resource.Color.deepSkyBlue));
			}
			else
			{
				btnHigh.StartAnimation(scaleDown);
				tvHigh.SetTextColor(Resources.GetColor(Resource.Color.mediumGrey));
			}
		}
	}
}
