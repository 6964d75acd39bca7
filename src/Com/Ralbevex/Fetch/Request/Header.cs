/*
 * Wraps a Java header object built from two strings. The constructor turns both .NET strings into
 * Java strings, creates the Java object through JNI and then deletes the temporary strings.
 * GetHeader and Value call Java getters on the stored handle and turn the results back into .NET
 * strings. Each JNI method ID is looked up on first use and cached in a static field.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Ralbevex.Fetch.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralbevex.fetch.request']/class[@name='Header']"
	[global::Android.Runtime.Register ("com/ralbevex/fetch/request/Header", DoNotGenerateAcw=true)]
	public sealed class Header : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralbevex/fetch/request/Header", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Header); }
		}

		internal Header (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralbevex.fetch.request']/class[@name='Header']/constructor[@name='Header' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe Header (string header, string value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this peer already has a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are local references owned here; the finally block deletes them whether
			// creation succeeds or throws.
			IntPtr native_header = JNIEnv.NewString (header);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_header);
				__args [1] = new JValue (native_value);
				// A derived runtime type resolves its Java class from that type; otherwise
				// class_ref and the cached constructor ID are used.
				if (GetType () != typeof (Header)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;)V", __args);
					return;
				}
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;)V");
				// SetHandle takes over the new reference before FinishCreateInstance runs the Java
				// constructor with the same two arguments.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_header);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;

		static IntPtr id_getValue;
		public string Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch.request']/class[@name='Header']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/String;");
				// GetString converts the Java string and, with TransferLocalRef, releases the
				// returned local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getHeader;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch.request']/class[@name='Header']/method[@name='getHeader' and count(parameter)=0]"
		[Register ("getHeader", "()Ljava/lang/String;", "")]
		public string GetHeader ()
		{
			if (id_getHeader == IntPtr.Zero)
				id_getHeader = JNIEnv.GetMethodID (class_ref, "getHeader", "()Ljava/lang/String;");
			// Same conversion as Value, but through getHeader and exposed as a method.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHeader), JniHandleOwnership.TransferLocalRef);
		}
	}
}
