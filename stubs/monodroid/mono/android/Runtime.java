// Stand-in for Xamarin.Android's runtime, Java side: loads stubs/monodroid's library from the folder that the
// system property mono.dir names, starts Mono there with the Mono.Android stand-in, and declares its entries.
package mono.android;

import android.content.Context;
import android.content.Intent;

public final class Runtime {
	static {
		String dir = System.getProperty("mono.dir");
		System.load(dir + "/libmonodroid.so");
		init(dir + "/Mono.Android.dll");
	}

	private Runtime() {}

	private static native void init(String monoAndroid);

	/** Runs the static C# method "Type.Method"(Context, string) of the assembly file beside Mono.Android.dll. */
	public static native void run(String assembly, String method, Context context, String arg);

	static native void receive(long receiver, Context context, Intent intent);
}
