/*
 * Binds two small interfaces. ITrackingDebug takes a single string through ReportTrack.
 * IUpdatesFromMixpanel exposes a Tweaks object and accepts event bindings as an org.json
 * JSONArray. Both derive from IJavaObject and IJavaPeerable, so implementations are tied to Java
 * peers.
 */
using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Viewcrawler {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='TrackingDebug']"
	[Register ("com/mixpanel/android/viewcrawler/TrackingDebug", "", "Com.Mixpanel.Android.Viewcrawler.ITrackingDebugInvoker")]
	public interface ITrackingDebug : IJavaObject, Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='TrackingDebug']/method[@name='reportTrack' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("reportTrack", "(Ljava/lang/String;)V", "GetReportTrack_Ljava_lang_String_Handler:Com.Mixpanel.Android.Viewcrawler.ITrackingDebugInvoker, mixpanel-android")]
		void ReportTrack (string p0) ;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='UpdatesFromMixpanel']"
	[Register ("com/mixpanel/android/viewcrawler/UpdatesFromMixpanel", "", "Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanelInvoker")]
	public interface IUpdatesFromMixpanel : IJavaObject, Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='UpdatesFromMixpanel']/method[@name='getTweaks' and count(parameter)=0]"
		Com.Mixpanel.Android.Mpmetrics.Tweaks Tweaks {
			// The JNI return type lies in the mpmetrics Java package, so this property's type is
			// taken from the Mpmetrics namespace rather than Viewcrawler. The property is get-only
			// because only the Java getter exists.
			[Register ("getTweaks", "()Lcom/mixpanel/android/mpmetrics/Tweaks;", "GetGetTweaksHandler:Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanelInvoker, mixpanel-android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.viewcrawler']/interface[@name='UpdatesFromMixpanel']/method[@name='setEventBindings' and count(parameter)=1 and parameter[1][@type='org.json.JSONArray']]"
		[Register ("setEventBindings", "(Lorg/json/JSONArray;)V", "GetSetEventBindings_Lorg_json_JSONArray_Handler:Com.Mixpanel.Android.Viewcrawler.IUpdatesFromMixpanelInvoker, mixpanel-android")]
		void SetEventBindings (Org.Json.JSONArray p0) ;
	}
}
