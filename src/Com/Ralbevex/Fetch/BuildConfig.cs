/*
 * Mirrors the Java BuildConfig class's build values (application id, build type, debug flag,
 * flavor, version code and name) as C# constants, so reading them needs no JNI call. The rest of
 * the class wraps a Java instance: class_ref resolves the Java class once, and the parameterless
 * constructor builds a new Java object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Ralbevex.Fetch {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/ralbevex/fetch/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.ralbevex.fetch";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = (string) "1.1.5";
		/// <summary>
		/// Cached Java class reference, filled by class_ref on its first read; `new` hides the base
		/// Java.Lang.Object member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralbevex/fetch/BuildConfig", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and managed type this peer binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so none is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a derived runtime type the Java class comes from that type. Creation is
				// split into two steps so the handle is set before the Java constructor runs.
				if (GetType () != typeof (BuildConfig)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
					return;
				}
				// The constructor ID is looked up once and kept in id_ctor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}

		static IntPtr id_ctor;
	}
}
