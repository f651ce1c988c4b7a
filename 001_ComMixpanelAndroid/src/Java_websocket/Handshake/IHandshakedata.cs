using System;

using Android.Runtime;

namespace Com.Mixpanel.Android.Java_websocket.Handshake {
	/// <summary>
	/// <para>If you implement the Handshakedata interface you get access to the HTTP-Fields represented in some byte[] content. The HTTP-Fields or site can be accessed interpreting the byte[] array as US-ASCII encoded char array. The HTTP-Field names are case insensitive. Note that there <emphasis>MUST NOT</emphasis> be several HTTP-Fields of the same name. </para><para>When using Handshakedata as instance of the HandshakeBuilder interface the decision how to handle HTTP-Fields of the same name must be taken care by the user. A common approach however it to concat the HTTP-Fields using semicolon as separator. This behavior is in common use with HTTP.</para>
	/// </summary>
	/// <java-name>
	/// com/mixpanel/android/java_websocket/handshake/Handshakedata
	/// </java-name>
	[global::Android.Runtime.Register ("com/mixpanel/android/java_websocket/handshake/Handshakedata", "", "Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedataInvoker")]
	public interface IHandshakedata : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <java-name>
		/// getContent
		/// </java-name>
		[global::Android.Runtime.Register ("getContent", "()[B", "GetGetContentHandler:Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedataInvoker, mixpanel-android")]
		byte[] GetContent();

		/// <java-name>
		/// getFieldValue
		/// </java-name>
		[global::Android.Runtime.Register ("getFieldValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetFieldValue_Ljava_lang_String_Handler:Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedataInvoker, mixpanel-android")]
		string GetFieldValue(string p0);

		/// <java-name>
		/// hasFieldValue
		/// </java-name>
		[global::Android.Runtime.Register ("hasFieldValue", "(Ljava/lang/String;)Z", "GetHasFieldValue_Ljava_lang_String_Handler:Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedataInvoker, mixpanel-android")]
		bool HasFieldValue(string p0);

		/// <summary>
		/// <para>An Iterator offers a simple interface to iterate through all the HTTP-Field names. The naming of the HTTP-Fields is case insensitive. </para>
		/// </summary>
		/// <returns>
		/// <para>the Set loaded with the HTTP-Field names. </para>
		/// </returns>
		/// <java-name>
		/// iterateHttpFields
		/// </java-name>
		[global::Android.Runtime.Register ("iterateHttpFields", "()Ljava/util/Iterator;", "GetIterateHttpFieldsHandler:Com.Mixpanel.Android.Java_websocket.Handshake.IHandshakedataInvoker, mixpanel-android")]
		global::Java.Util.IIterator IterateHttpFields();

	}
}
