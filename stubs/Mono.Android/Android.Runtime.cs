// Stand-in for Xamarin.Android's Mono.Android.dll (Android.Runtime): only the members that the binding, its
// tests and the example call, doing real JNI through the JNIEnv* that stubs/monodroid hands to each C# entry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime {

	public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) {}
		public string Name { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] IntPtr l;
		public JValue (bool value) : this () { z = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (Java.Lang.Object value) : this (value == null ? IntPtr.Zero : value.Handle) {}
	}

	public static class TypeManager {
		static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages [packages [i]] = lookups [i];
		}

		// A mapping is "java/type/Name:Managed.Type"; null when javaType has none.
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (var m in mappings)
				if (m.StartsWith (javaType + ":", StringComparison.Ordinal))
					return m.Substring (javaType.Length + 1);
			return null;
		}
	}

	public static class JNIEnv {
		// The JNIEnv* of the native call that this thread is in; each C# entry sets it.
		[ThreadStatic] internal static IntPtr Handle;

		// Every JNI function is called through this one shape: the callee ignores the arguments it does not take.
		delegate IntPtr JniFunction (IntPtr env, IntPtr a, IntPtr b, IntPtr c, IntPtr d);
		static readonly JniFunction[] functions = new JniFunction [229];
		static readonly Dictionary<string, IntPtr> cache = new Dictionary<string, IntPtr> ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();
		static IntPtr toString;

		// Calls entry 'index' of the JNI function table, in jni.h's order.
		static unsafe IntPtr Raw (int index, IntPtr a = default (IntPtr), IntPtr b = default (IntPtr), IntPtr c = default (IntPtr), IntPtr d = default (IntPtr))
		{
			var f = functions [index];
			if (f == null)
				functions [index] = f = Marshal.GetDelegateForFunctionPointer<JniFunction> ((*(IntPtr**) Handle) [index]);
			return f (Handle, a, b, c, d);
		}

		// Raw, then a pending Java exception is cleared and thrown as a managed one with its toString ().
		static IntPtr Call (int index, IntPtr a = default (IntPtr), IntPtr b = default (IntPtr), IntPtr c = default (IntPtr), IntPtr d = default (IntPtr))
		{
			var result = Raw (index, a, b, c, d);
			var e = Raw (15);
			if (e == IntPtr.Zero)
				return result;
			Raw (17);
			if (toString == IntPtr.Zero)
				toString = GetMethodID (FindClass ("java/lang/Object"), "toString", "()Ljava/lang/String;");
			var text = GetString (Raw (36, e, toString), JniHandleOwnership.TransferLocalRef);
			DeleteLocalRef (e);
			throw new Exception (text);
		}

		internal static IntPtr NewGlobalRef (IntPtr value) => value == IntPtr.Zero ? value : Raw (21, value);

		public static void DeleteLocalRef (IntPtr value)
		{
			if (value != IntPtr.Zero)
				Raw (23, value);
		}

		// A global reference to the class.
		public static IntPtr FindClass (string classname)
		{
			var name = Marshal.StringToHGlobalAnsi (classname);
			try {
				var local = Call (6, name);
				var global = NewGlobalRef (local);
				DeleteLocalRef (local);
				return global;
			} finally {
				Marshal.FreeHGlobal (name);
			}
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		static IntPtr Lookup (int index, IntPtr kls, string name, string signature)
		{
			IntPtr n = Marshal.StringToHGlobalAnsi (name), s = Marshal.StringToHGlobalAnsi (signature);
			try {
				return Call (index, kls, n, s);
			} finally {
				Marshal.FreeHGlobal (n);
				Marshal.FreeHGlobal (s);
			}
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Lookup (33, kls, name, signature);

		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => Lookup (113, kls, name, signature);

		public static unsafe IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			fixed (char* p = text)
				return Call (163, (IntPtr) p, (IntPtr) text.Length);
		}

		public static unsafe string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			var chars = Raw (165, value);
			try {
				return new string ((char*) chars, 0, (int) (long) Raw (164, value));
			} finally {
				Raw (166, value, chars);
				if (transfer == JniHandleOwnership.TransferLocalRef)
					DeleteLocalRef (value);
			}
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => Call (36, jobject, jmethod);

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call (63, jobject, jmethod);

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (63, jobject, jmethod, (IntPtr) parms);

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => Call (116, jclass, jmethod);

		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (116, jclass, jmethod, (IntPtr) parms);

		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (143, jclass, jmethod, (IntPtr) parms);

		// Object creation in two steps: AllocObject, then the constructor run on it.
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Call (27, jclass);

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue[] constructorParameters) => Call (27, jclass);

		// By managed type: the Java class that the nearest [Register]ed type names.
		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			var kls = FindClass (type.GetCustomAttribute<RegisterAttribute> (true).Name);
			try {
				return Call (27, kls);
			} finally {
				Raw (22, kls);
			}
		}

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (type, jniCtorSignature, p);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			Call (93, instance, jclass, constructorId, (IntPtr) constructorParameters);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jclass, constructorId, p);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			var kls = Call (31, instance);
			try {
				FinishCreateInstance (instance, kls, GetMethodID (kls, "<init>", jniCtorSignature), constructorParameters);
			} finally {
				DeleteLocalRef (kls);
			}
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jniCtorSignature, p);
		}

		// Calls the method cls.name (signature) of target through the JNI function 'index' (a Call<Type>MethodA);
		// for a constructor, "<init>" with NewObjectA (30) and target zero. Strings become Java strings for the call.
		internal static unsafe IntPtr Invoke (int index, IntPtr target, string cls, string name, string signature, params object[] args)
		{
			IntPtr kls, id;
			lock (cache) {
				if (!cache.TryGetValue (cls, out kls))
					cache [cls] = kls = FindClass (cls);
				if (!cache.TryGetValue (cls + "." + name + signature, out id))
					cache [cls + "." + name + signature] = id = GetMethodID (kls, name, signature);
			}
			var a = stackalloc JValue [args.Length];
			var strings = new List<IntPtr> ();
			try {
				for (int i = 0; i < args.Length; i++) {
					if (args [i] is string s) {
						strings.Add (NewString (s));
						a [i] = new JValue (strings [strings.Count - 1]);
					}
					else if (args [i] is int n)
						a [i] = new JValue (n);
					else if (args [i] is long j)
						a [i] = new JValue (j);
					else if (args [i] is bool z)
						a [i] = new JValue (z);
					else
						a [i] = new JValue ((Java.Lang.Object) args [i]);
				}
				return Call (index, target == IntPtr.Zero ? kls : target, id, (IntPtr) a);
			} finally {
				strings.ForEach (DeleteLocalRef);
			}
		}

		// The entry that stubs/monodroid runs: the static method "Type.Method" (Context, string) of the assembly
		// 'file' beside this one, after the type registrations of every assembly loaded. Returns the text of the
		// exception that ended it, or null.
		static string Run (IntPtr jnienv, IntPtr context, string file, string method, string arg)
		{
			Handle = jnienv;
			try {
				var dir = Path.GetDirectoryName (typeof (JNIEnv).Assembly.Location);
				var assembly = Assembly.LoadFrom (Path.Combine (dir, file));
				foreach (var reference in assembly.GetReferencedAssemblies ())
					if (File.Exists (Path.Combine (dir, reference.Name + ".dll")))
						Assembly.LoadFrom (Path.Combine (dir, reference.Name + ".dll"));
				foreach (var loaded in AppDomain.CurrentDomain.GetAssemblies ())
					if (registered.Add (loaded))
						loaded.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages").Invoke (null, null);
				int dot = method.LastIndexOf ('.');
				assembly.GetType (method.Substring (0, dot), true).GetMethod (method.Substring (dot + 1))
					.Invoke (null, new object [] { Java.Lang.Object.GetObject<Android.Content.Context> (context, JniHandleOwnership.DoNotTransfer), arg });
				return null;
			} catch (Exception e) {
				return e.ToString ();
			}
		}
	}
}
