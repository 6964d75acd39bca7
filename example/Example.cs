// The library's example: an app that downloads each url given to it into its files folder, prints the events as
// they come, and when every request has ended, each request with its status, error and size.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Ralbevex.Fetch;
using C = Com.Ralbevex.Fetch.FetchService.InterfaceConsts;

public static class Example {
	class Receiver : BroadcastReceiver {
		public CountdownEvent Pending;
		public readonly ManualResetEvent Answered = new ManualResetEvent (false);

		public override void OnReceive (Context context, Intent intent)
		{
			var e = intent.Extras;
			switch (intent.Action) {
			case FetchService.EventActionEnqueued:
				Console.WriteLine ($"enqueued #{e.GetLong (FetchService.ExtraId)}: {e.GetString (FetchService.ExtraUrl)} -> {e.GetString (FetchService.ExtraFilePath)}");
				break;
			case FetchService.EventActionEnqueueFailed:
				Console.WriteLine ($"enqueue failed: {e.GetString (FetchService.ExtraUrl)} {Name ("ERROR_", e.GetInt (FetchService.ExtraError))}");
				Pending.Signal ();
				break;
			case FetchService.EventActionUpdate:
				Console.WriteLine ("update " + Describe (e));
				int status = e.GetInt (FetchService.ExtraStatus);
				if (status == C.StatusDone || status == C.StatusError)
					Pending.Signal ();
				break;
			case FetchService.EventActionQuery:
				foreach (Bundle request in e.GetParcelableArrayList (FetchService.ExtraQueryResult))
					Console.WriteLine ("request " + Describe (request));
				Answered.Set ();
				break;
			}
		}
	}

	// The Java name of the InterfaceConsts constant with the value, among those whose names start with prefix.
	static string Name (string prefix, int value)
	{
		if (prefix == "ERROR_" && value == C.NoError)
			return "NO_ERROR";
		foreach (var field in typeof (C).GetFields ()) {
			var name = ((RegisterAttribute) field.GetCustomAttributes (typeof (RegisterAttribute), false) [0]).Name;
			if (name.StartsWith (prefix) && field.GetValue (null) is int v && v == value)
				return name;
		}
		return value.ToString ();
	}

	static string Describe (Bundle r)
	{
		return $"#{r.GetLong (FetchService.ExtraId)} {r.GetString (FetchService.ExtraUrl)}: {Name ("STATUS_", r.GetInt (FetchService.ExtraStatus))}"
			+ $" {Name ("ERROR_", r.GetInt (FetchService.ExtraError))} {r.GetInt (FetchService.ExtraProgress)}%"
			+ $" {r.GetLong (FetchService.ExtraDownloadedBytes)} of {r.GetLong (FetchService.ExtraFileSize)} bytes";
	}

	public static void Main (Context context, string urls)
	{
		var list = urls.Split (new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		var receiver = new Receiver { Pending = new CountdownEvent (list.Length) };
		foreach (var filter in new [] { FetchService.EventEnqueuedFilter, FetchService.EventEnqueueFailedFilter, FetchService.EventUpdateFilter, FetchService.EventQueryFilter })
			context.RegisterReceiver (receiver, filter);
		foreach (var url in list) {
			var extras = new Bundle ();
			extras.PutInt (FetchService.ActionType, FetchService.ActionEnqueue);
			extras.PutString (FetchService.ExtraUrl, url);
			extras.PutString (FetchService.ExtraFilePath, Path.Combine (context.FilesDir.AbsolutePath, Path.GetFileName (new Uri (url).AbsolutePath)));
			FetchService.SendToService (context, extras);
		}
		receiver.Pending.Wait ();
		var query = new Bundle ();
		query.PutInt (FetchService.ActionType, FetchService.ActionQuery);
		query.PutInt (FetchService.ExtraQueryType, FetchService.QueryAll);
		FetchService.SendToService (context, query);
		receiver.Answered.WaitOne ();
	}
}
