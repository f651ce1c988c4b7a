// Stand-in phone console: runs the app on the stand-in Android device, shows its screen and takes the user's touches (no Android on this machine).
using System;
using System.Linq;
using Android.App;

namespace DeviceConsole {
	static class Program {
		const string Help = "commands: tap ID [N] | type ID TEXT | item ID POS | menu ID | back | dialog BUTTON | refresh ID | link ID URL\n"
			+ "          push JSON | open URI | notification [N] | pick FILE | referrer TEXT | offline | online | restart\n"
			+ "          calls | wait | screen | help | quit";

		// Arguments, each optional: [path of Jallanor.Android.dll or its directory] [deep-link URI (with "://") to start with]
		static int Main (string[] args)
		{
			Android.App.Device device;
			try {
				var link = args.FirstOrDefault (a => a.Contains ("://"));
				var launch = link != null ? new Android.Content.Intent (Android.Content.Intent.ActionView, Android.Net.Uri.Parse (link)) : null;
				device = Android.App.Device.Start (args.FirstOrDefault (a => !a.Contains ("://")), launch);
			} catch (Exception e) {
				Console.Error.WriteLine ("The app did not start: " + e.Message);
				return 1;
			}
			Console.WriteLine (Help);
			Console.Write (device.Screen ());
			var calls = 0; // Java VM calls already printed
			for (string line; (line = Prompt ()) != null;) {
				var words = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				string Arg (int i) => i < words.Length ? words [i] : throw new ArgumentException ("missing argument; " + Help);
				string Rest (int i) => string.Join (" ", words.Skip (i)) is var s && s.Length > 0 ? s : throw new ArgumentException ("missing argument; " + Help);
				try {
					switch (words [0].ToLowerInvariant ()) {
					case "tap": device.Tap (Arg (1), words.Length > 2 ? int.Parse (words [2]) : 0); break;
					case "type": device.Type (Arg (1), words.Length > 2 ? words [2] : ""); break;
					case "item": device.Item (Arg (1), int.Parse (Arg (2))); break;
					case "menu": device.Menu (Arg (1)); break;
					case "back": device.Back (); break;
					case "dialog": device.DialogButton (Rest (1)); break;
					case "refresh": device.Refresh (Arg (1)); break;
					case "link": device.Link (Arg (1), Arg (2)); break;
					case "push": device.Push (Rest (1)); break;
					case "open": device.Open (Rest (1)); break;
					case "notification": device.OpenNotification (words.Length > 1 ? int.Parse (words [1]) : -1); break;
					case "pick": device.Pick (Rest (1)); break;
					case "referrer": device.Broadcast (new Android.Content.Intent ("com.android.vending.INSTALL_REFERRER").PutExtra ("referrer", Rest (1))); break;
					case "offline": device.Online = false; break;
					case "online": device.Online = true; break;
					// The app's process ends and the app starts again from the launcher, with what it stored kept.
					case "restart": device = Android.App.Device.Start (device.AppAssembly, null, clearData: false); break;
					case "calls":
						foreach (var call in Java.Interop.JavaVM.Calls.Skip (calls))
							Console.WriteLine (call);
						calls = Java.Interop.JavaVM.Calls.Count;
						continue;
					case "wait": if (!device.WaitIdle ()) Console.WriteLine ("(the app is still busy)"); break;
					case "screen": break;
					case "help": Console.WriteLine (Help); continue;
					case "quit": case "exit": device.Stop (); return 0;
					default: Console.WriteLine ("unknown command; " + Help); continue;
					}
				} catch (Exception e) when (!(e is OutOfMemoryException)) {
					Console.WriteLine ("! " + e.Message);
				}
				Console.Write (device.Screen ());
			}
			device.Stop ();
			return 0;
		}

		static string Prompt ()
		{
			Console.Write ("> ");
			return Console.ReadLine ();
		}
	}
}
