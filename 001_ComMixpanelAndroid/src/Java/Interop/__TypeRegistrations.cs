/*
 * Lets the Android runtime map class names from two Java packages to their managed types.
 * RegisterPackages hands TypeManager a list of package prefixes and a matching list of converters.
 * When the runtime needs a type from one of these packages, it calls that package's converter. The
 * converter builds its mapping table the first time it is called, then passes the table and the
 * class name to Lookup. Each table entry holds a JNI class name and a managed type name, separated
 * by a colon.
 */
#pragma warning disable 1591

namespace Java.Interop {

	internal class __TypeRegistrations {

		#pragma warning disable 0414
		/// <summary>
		/// Stays null until the first framing lookup fills it, and later calls reuse it.
		/// </summary>
		static string[] package_com_mixpanel_android_java_websocket_framing_mappings;
		#pragma warning restore 0414

		#pragma warning disable 0414
		static string[] package_com_mixpanel_android_java_websocket_mappings;
		#pragma warning restore 0414

		public static void RegisterPackages ()
		{
			// The two arrays are matched by index: the first prefix uses the first converter and
			// the second prefix uses the second. Reordering one array without the other would send
			// lookups to the wrong table.
			TypeManager.RegisterPackages (
				new string[]{"com/mixpanel/android/java_websocket/framing", "com/mixpanel/android/java_websocket"},
				new global::System.Converter<string,global::System.Type>[]{new global::System.Converter<string, global::System.Type> (lookup_com_mixpanel_android_java_websocket_framing_package), new global::System.Converter<string, global::System.Type> (lookup_com_mixpanel_android_java_websocket_package)}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped class name gives null, not an exception. Type.GetType can also return
			// null if the managed name does not resolve.
			return managedType == null ? null : global::System.Type.GetType (managedType);
		}

		static global::System.Type lookup_com_mixpanel_android_java_websocket_framing_package (string klass)
		{
			if (package_com_mixpanel_android_java_websocket_framing_mappings == null) {
				package_com_mixpanel_android_java_websocket_framing_mappings = new string[]{
					"com/mixpanel/android/java_websocket/framing/Framedata$Opcode:Com.Mixpanel.Android.Java_websocket.Framing.FramedataOpcode",
				};
			}
			return Lookup (package_com_mixpanel_android_java_websocket_framing_mappings, klass);
		}
		static global::System.Type lookup_com_mixpanel_android_java_websocket_package (string klass)
		{
			// Same lazy setup as the framing table. This table holds the two nested WebSocket
			// types.
			if (package_com_mixpanel_android_java_websocket_mappings == null) {
				package_com_mixpanel_android_java_websocket_mappings = new string[]{
					"com/mixpanel/android/java_websocket/WebSocket$READYSTATE:Com.Mixpanel.Android.Java_websocket.WebSocketREADYSTATE",
					"com/mixpanel/android/java_websocket/WebSocket$Role:Com.Mixpanel.Android.Java_websocket.WebSocketRole",
				};
			}
			return Lookup (package_com_mixpanel_android_java_websocket_mappings, klass);
		}
	}
}

#pragma warning restore 1591
