// The library's example: an app that downloads each url given to it into its files folder, prints the events as
// they come, and when every request has ended, each request with its status, error and size.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;
using static Com.Ralbevex.Fetch.FetchService;
using C = Com.Ralbevex.Fetch.FetchService.InterfaceConsts;

/// <summary>
/// Prints the fetch service's broadcasts for a comma-separated list of urls until each url has
/// settled, then prints the service's answer to a query for all requests. Main registers one
/// Receiver for four event filters before it sends a single enqueue bundle per url, so no early
/// event is lost. Main then blocks on Pending, which the Receiver counts down from its broadcast
/// thread. After that, Main sends the query and blocks on Answered, which the Receiver sets once it
/// has printed the answer. Name turns constant values into their Java names for the printout.
/// </summary>
public static class Example {
	class Receiver : BroadcastReceiver {
		/// <summary>
		/// Main starts this at the url count, and each failed enqueue or update with STATUS_DONE or
		/// STATUS_ERROR takes one off.
		/// </summary>
		public CountdownEvent Pending;
		public readonly ManualResetEvent Answered = new ManualResetEvent (false);

		public override void OnReceive (Context context, Intent intent)
		{
			var e = intent.Extras;
			switch (intent.Action) {
			case EventActionEnqueued:
				Console.WriteLine ($"enqueued #{e.GetLong (ExtraId)}: {e.GetString (ExtraUrl)} -> {e.GetString (ExtraFilePath)}");
				break;
			case EventActionEnqueueFailed:
				Console.WriteLine ($"enqueue failed: {e.GetString (ExtraUrl)} {Name ("ERROR_", e.GetInt (ExtraError))}");
				Pending.Signal ();
				break;
			case EventActionUpdate:
				Console.WriteLine ("update " + Describe (e));
				int status = e.GetInt (ExtraStatus);
				if (status == C.StatusDone || status == C.StatusError)
					Pending.Signal ();
				break;
			case EventActionQuery:
				// Each entry of the query answer is a request Bundle carrying the same extras as
				// an update, so Describe prints both.
				foreach (Bundle request in e.GetParcelableArrayList (ExtraQueryResult))
					Console.WriteLine ("request " + Describe (request));
				Answered.Set ();
				break;
			}
		}
	}

	// The Java name of the InterfaceConsts constant with the value, among those whose names start with prefix.
	static string Name (string prefix, int value)
	{
		// NO_ERROR does not start with "ERROR_", so the loop below could never find it.
		if (prefix == "ERROR_" && value == C.NoError)
			return "NO_ERROR";
		foreach (var field in typeof (C).GetFields ()) {
			// The Java name comes from the [Register] attribute on each field, and index 0
			// requires every field to carry one.
			var name = ((RegisterAttribute) field.GetCustomAttributes (typeof (RegisterAttribute), false) [0]).Name;
			if (name.StartsWith (prefix) && field.GetValue (null) is int v && v == value)
				return name;
		}
		// With no matching constant the number itself is printed, so a value that no STATUS_
		// constant holds prints as its digits.
		return value.ToString ();
	}

	static string Describe (Bundle r)
	{
		return $"#{r.GetLong (ExtraId)} {r.GetString (ExtraUrl)}: {Name ("STATUS_", r.GetInt (ExtraStatus))}"
			+ $" {Name ("ERROR_", r.GetInt (ExtraError))} {r.GetInt (ExtraProgress)}%"
			+ $" {r.GetLong (ExtraDownloadedBytes)} of {r.GetLong (ExtraFileSize)} bytes";
	}

	public static void Main (Context context, string urls)
	{
		// "a,,b," gives two urls; an empty string gives none, and CountdownEvent (0) starts set,
		// so Wait returns at once.
		var list = urls.Split (new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		var receiver = new Receiver { Pending = new CountdownEvent (list.Length) };
		foreach (var filter in new [] { EventEnqueuedFilter, EventEnqueueFailedFilter, EventUpdateFilter, EventQueryFilter })
			context.RegisterReceiver (receiver, filter);
		foreach (var url in list) {
			var extras = new Bundle ();
			extras.PutInt (ActionType, ActionEnqueue);
			extras.PutString (ExtraUrl, url);
			extras.PutString (ExtraFilePath, Path.Combine (context.FilesDir.AbsolutePath, Path.GetFileName (new Uri (url).AbsolutePath)));
			SendToService (context, extras);
		}
		receiver.Pending.Wait ();
		var query = new Bundle ();
		query.PutInt (ActionType, ActionQuery);
		query.PutInt (ExtraQueryType, QueryAll);
		SendToService (context, query);
		receiver.Answered.WaitOne ();
	}
}
