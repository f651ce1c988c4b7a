using System;

using Android.Runtime;



namespace Com.Mixpanel.Android.Mpmetrics {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='ResourceIds']"
	[Register ("com/mixpanel/android/mpmetrics/ResourceIds", "", "Com.Mixpanel.Android.Mpmetrics.IResourceIdsInvoker")]
	public interface IResourceIds : IJavaObject, Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='ResourceIds']/method[@name='idFromName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("idFromName", "(Ljava/lang/String;)I", "GetIdFromName_Ljava_lang_String_Handler:Com.Mixpanel.Android.Mpmetrics.IResourceIdsInvoker, mixpanel-android")]
		int IdFromName (string p0) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='ResourceIds']/method[@name='knownIdName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("knownIdName", "(Ljava/lang/String;)Z", "GetKnownIdName_Ljava_lang_String_Handler:Com.Mixpanel.Android.Mpmetrics.IResourceIdsInvoker, mixpanel-android")]
		bool KnownIdName (string p0) ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='ResourceIds']/method[@name='nameForId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("nameForId", "(I)Ljava/lang/String;", "GetNameForId_IHandler:Com.Mixpanel.Android.Mpmetrics.IResourceIdsInvoker, mixpanel-android")]
		string NameForId (int p0) ;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='SurveyCallbacks']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/mixpanel/android/mpmetrics/SurveyCallbacks", "", "Com.Mixpanel.Android.Mpmetrics.ISurveyCallbacksInvoker")]
	public interface ISurveyCallbacks : IJavaObject, Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/interface[@name='SurveyCallbacks']/method[@name='foundSurvey' and count(parameter)=1 and parameter[1][@type='com.mixpanel.android.mpmetrics.Survey']]"
		[Obsolete ("deprecated")]
		[Register ("foundSurvey", "(Lcom/mixpanel/android/mpmetrics/Survey;)V", "GetFoundSurvey_Lcom_mixpanel_android_mpmetrics_Survey_Handler:Com.Mixpanel.Android.Mpmetrics.ISurveyCallbacksInvoker, mixpanel-android")]
		void FoundSurvey (Survey p0) ;
	}
}
