// Stand-in for Xamarin.Android's Mono.Android.dll (Android.Content): only the members that the binding, its tests
// and the example call. A BroadcastReceiver's Java peer is stubs/monodroid's mono.android.ReceiverPeer.
using System;
using System.Runtime.InteropServices;
using Android.OS;
using Android.Runtime;

namespace Android.Content {

	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : Java.Lang.Object {
		const string Class = "android/content/Context";

		internal Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Java.IO.File FilesDir => GetObject<Java.IO.File> (Invoke (36, Class, "getFilesDir", "()Ljava/io/File;"), JniHandleOwnership.TransferLocalRef);

		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			return GetObject<Intent> (Invoke (36, Class, "registerReceiver",
					"(Landroid/content/BroadcastReceiver;Landroid/content/IntentFilter;)Landroid/content/Intent;", receiver, filter), JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public sealed class Intent : Java.Lang.Object {
		const string Class = "android/content/Intent";

		internal Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public string Action => JNIEnv.GetString (Invoke (36, Class, "getAction", "()Ljava/lang/String;"), JniHandleOwnership.TransferLocalRef);

		public Bundle Extras => GetObject<Bundle> (Invoke (36, Class, "getExtras", "()Landroid/os/Bundle;"), JniHandleOwnership.TransferLocalRef);
	}

	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public sealed class IntentFilter : Java.Lang.Object {
		internal IntentFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract class BroadcastReceiver : Java.Lang.Object {
		// The Java peer keeps a GC handle to this receiver and hands its broadcasts to Dispatch.
		protected BroadcastReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (JNIEnv.Invoke (30, IntPtr.Zero, "mono/android/ReceiverPeer", "<init>", "(J)V", (long) GCHandle.ToIntPtr (GCHandle.Alloc (this))),
					JniHandleOwnership.TransferLocalRef);
		}

		public abstract void OnReceive (Context context, Intent intent);

		// The entry that stubs/monodroid runs on the thread of the peer's onReceive; as JNIEnv.Run, it returns the
		// text of the exception that ended it, or null.
		static string Dispatch (IntPtr jnienv, IntPtr receiver, IntPtr context, IntPtr intent)
		{
			JNIEnv.Handle = jnienv;
			try {
				((BroadcastReceiver) GCHandle.FromIntPtr (receiver).Target).OnReceive (
						GetObject<Context> (context, JniHandleOwnership.DoNotTransfer), GetObject<Intent> (intent, JniHandleOwnership.DoNotTransfer));
				return null;
			} catch (Exception e) {
				return e.ToString ();
			}
		}
	}
}
