/*
 * Reports whether the app runs on a real device. It returns false when the build fingerprint
 * contains "vbox" or "generic" or the XAMARIN_TEST_CLOUD variable is set, and true otherwise,
 * including when a check throws.
 */
using System;
using Android.OS;

namespace Jallanor.Android
{
	public class EnvironmentHelper
	{
		public static Boolean IsRunningInRealWorld
		{
			get
			{
				try
				{
					var fingerPrint = Build.Fingerprint;
					bool isEmulator = false;
					if (fingerPrint != null)
					{
						isEmulator = fingerPrint.Contains("vbox") || fingerPrint.Contains("generic");
					}

					if (isEmulator)
					{
						return false;
					}

					var testCloud = System.Environment.GetEnvironmentVariable("XAMARIN_TEST_CLOUD");
					if (testCloud != null)
					{
						return false;
					}
				}
				catch
				{
					return true;
				}

				return true;
			}
		}
	}
}
