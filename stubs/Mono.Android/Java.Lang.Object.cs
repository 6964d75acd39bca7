// Stand-in for Xamarin.Android's Mono.Android.dll (Java.Lang.Object, Java.IO.File): only the members that the
// binding, its tests and the example call. A wrapper holds a global reference to its Java object.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang {

	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object {
		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = transfer == JniHandleOwnership.TransferGlobalRef ? value : JNIEnv.NewGlobalRef (value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (value);
		}

		// A wrapper of type T, made through its (IntPtr, JniHandleOwnership) constructor; null for a null reference.
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : Object
		{
			if (handle == IntPtr.Zero)
				return null;
			return (T) Activator.CreateInstance (typeof (T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, new object [] { handle, transfer }, null);
		}

		// Calls the Java method cls.name (signature) on this object; see JNIEnv.Invoke.
		internal IntPtr Invoke (int index, string cls, string name, string signature, params object[] args)
		{
			return JNIEnv.Invoke (index, Handle, cls, name, signature, args);
		}
	}
}

namespace Java.IO {

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public sealed class File : Java.Lang.Object {
		internal File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public string AbsolutePath => JNIEnv.GetString (Invoke (36, "java/io/File", "getAbsolutePath", "()Ljava/lang/String;"), JniHandleOwnership.TransferLocalRef);
	}
}
