// Stand-in for Xamarin.Android's Mono.Android.dll (Android.OS): only the members that the tests and the example
// call. A list of parcelables is a java.util.ArrayList of Bundles.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS {

	/// <summary>
	/// Declares no members in this stub, unlike Xamarin.Android's IParcelable, which has
	/// DescribeContents and WriteToParcel.
	/// </summary>
	public interface IParcelable {}

	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object, IParcelable {
		const string Class = "android/os/Bundle";

		internal Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Bundle () : base (JNIEnv.Invoke (30, IntPtr.Zero, Class, "<init>", "()V"), JniHandleOwnership.TransferLocalRef) {}

		public void PutInt (string key, int value) => Invoke (63, Class, "putInt", "(Ljava/lang/String;I)V", key, value);

		public void PutLong (string key, long value) => Invoke (63, Class, "putLong", "(Ljava/lang/String;J)V", key, value);

		public void PutBoolean (string key, bool value) => Invoke (63, Class, "putBoolean", "(Ljava/lang/String;Z)V", key, value);

		public void PutString (string key, string value) => Invoke (63, Class, "putString", "(Ljava/lang/String;Ljava/lang/String;)V", key, value);

		public void PutParcelableArrayList (string key, IList<IParcelable> value)
		{
			var list = new Java.Lang.Object (JNIEnv.Invoke (30, IntPtr.Zero, "java/util/ArrayList", "<init>", "()V"), JniHandleOwnership.TransferLocalRef);
			foreach (var item in value)
				list.Invoke (39, "java/util/ArrayList", "add", "(Ljava/lang/Object;)Z", item);
			Invoke (63, Class, "putParcelableArrayList", "(Ljava/lang/String;Ljava/util/ArrayList;)V", key, list);
		}

		public int GetInt (string key) => (int) (long) Invoke (51, Class, "getInt", "(Ljava/lang/String;)I", key);

		public long GetLong (string key) => (long) Invoke (54, Class, "getLong", "(Ljava/lang/String;)J", key);

		public string GetString (string key) => JNIEnv.GetString (Invoke (36, Class, "getString", "(Ljava/lang/String;)Ljava/lang/String;", key), JniHandleOwnership.TransferLocalRef);

		public IList<IParcelable> GetParcelableArrayList (string key)
		{
			var list = GetObject<Java.Lang.Object> (Invoke (36, Class, "getParcelableArrayList", "(Ljava/lang/String;)Ljava/util/ArrayList;", key), JniHandleOwnership.TransferLocalRef);
			if (list == null)
				return null;
			var items = new List<IParcelable> ();
			for (int i = 0, n = (int) (long) list.Invoke (51, "java/util/ArrayList", "size", "()I"); i < n; i++)
				items.Add (GetObject<Bundle> (list.Invoke (36, "java/util/ArrayList", "get", "(I)Ljava/lang/Object;", i), JniHandleOwnership.TransferLocalRef));
			return items;
		}
	}
}
