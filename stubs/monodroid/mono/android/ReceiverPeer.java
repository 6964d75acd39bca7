// Stand-in for the Java peer that Xamarin.Android generates for a C# BroadcastReceiver: hands each broadcast to
// the C# receiver whose GC handle it holds.
package mono.android;

import android.content.BroadcastReceiver;
import android.content.Context;
import android.content.Intent;

public final class ReceiverPeer extends BroadcastReceiver {
	private final long receiver;

	public ReceiverPeer(long receiver) {
		this.receiver = receiver;
	}

	@Override
	public void onReceive(Context context, Intent intent) {
		Runtime.receive(receiver, context, intent);
	}
}
