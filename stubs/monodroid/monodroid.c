/* Stand-in for Xamarin.Android's native runtime: starts Mono inside the JVM (mono/android/Runtime.java loads it)
   and runs the C# entries of the Mono.Android stand-in, handing each the JNIEnv* of its own thread. A managed
   exception that ends an entry is thrown in Java as a RuntimeException carrying its text. */
#include <dlfcn.h>
#include <jni.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/mono-config.h>
#include <mono/metadata/threads.h>

static MonoDomain *domain;
static MonoMethod *run, *dispatch;

JNIEXPORT void JNICALL Java_mono_android_Runtime_init (JNIEnv *env, jclass cls, jstring path)
{
	const char *file = (*env)->GetStringUTFChars (env, path, NULL);
	/* Mono's own native libraries (libmono-native) take its symbols from the global scope. */
	dlopen ("libmonosgen-2.0.so.1", RTLD_NOW | RTLD_GLOBAL);
	mono_config_parse (NULL);
	domain = mono_jit_init ("monodroid");
	MonoImage *image = mono_assembly_get_image (mono_domain_assembly_open (domain, file));
	(*env)->ReleaseStringUTFChars (env, path, file);
	run = mono_class_get_method_from_name (mono_class_from_name (image, "Android.Runtime", "JNIEnv"), "Run", 5);
	dispatch = mono_class_get_method_from_name (mono_class_from_name (image, "Android.Content", "BroadcastReceiver"), "Dispatch", 4);
}

static MonoString *string (JNIEnv *env, jstring value)
{
	if (value == NULL)
		return NULL;
	const jchar *chars = (*env)->GetStringChars (env, value, NULL);
	MonoString *s = mono_string_new_utf16 (domain, chars, (*env)->GetStringLength (env, value));
	(*env)->ReleaseStringChars (env, value, chars);
	return s;
}

/* Each C# entry returns the text of the exception that ended it, or null. */
static void invoke (JNIEnv *env, MonoMethod *method, void **args)
{
	MonoString *failure = (MonoString *) mono_runtime_invoke (method, NULL, args, NULL);
	if (failure != NULL) {
		char *text = mono_string_to_utf8 (failure);
		(*env)->ThrowNew (env, (*env)->FindClass (env, "java/lang/RuntimeException"), text);
		mono_free (text);
	}
}

JNIEXPORT void JNICALL Java_mono_android_Runtime_run (JNIEnv *env, jclass cls, jstring assembly, jstring method, jobject context, jstring arg)
{
	mono_thread_attach (domain);
	void *args[] = { &env, &context, string (env, assembly), string (env, method), string (env, arg) };
	invoke (env, run, args);
}

JNIEXPORT void JNICALL Java_mono_android_Runtime_receive (JNIEnv *env, jclass cls, jlong receiver, jobject context, jobject intent)
{
	mono_thread_attach (domain);
	void *args[] = { &env, &receiver, &context, &intent };
	invoke (env, dispatch, args);
}
