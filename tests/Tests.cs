// The binding's tests, through its wrappers: each public method is one test, or a part of one, that FetchTest.java
// runs with the application Context and the base url of its HTTP server on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Com.Ralbevex.Fetch;
using Com.Ralbevex.Fetch.Request;
using static Com.Ralbevex.Fetch.FetchService;
using static Com.Ralbevex.Fetch.FetchService.InterfaceConsts;

/// <summary>
/// Tests drive the fetch service with action bundles and check the broadcasts it sends back, and
/// Check throws at the first condition that fails. Listen stores the Context and registers Events
/// receivers for the enqueued, update and query filters in static fields that every helper reads.
/// Tests that use the helpers call Listen first; WifiOnlyStartsOnWifi uses the fields left by
/// WifiOnlyWaitsForWifi instead. Enqueue goes through SendToService and learns the new id from its
/// enqueued event, while other actions go to the instance's RunAction. Ended and Downloaded wait on
/// the update log, and IndexOf compares positions in it to check order.
/// </summary>
public static class Tests {
	// The events of one filter, in the order that they came, and when each came.
	class Events : BroadcastReceiver {
		/// <summary>
		/// All and Times grow together under the lock on All, so Times [i] is when All [i] arrived.
		/// </summary>
		public readonly List<Bundle> All = new List<Bundle> ();
		public readonly List<DateTime> Times = new List<DateTime> ();

		public Events (Context context, IntentFilter filter)
		{
			context.RegisterReceiver (this, filter);
		}

		public override void OnReceive (Context context, Intent intent)
		{
			lock (All) {
				All.Add (intent.Extras);
				Times.Add (DateTime.UtcNow);
				// Wakes every Wait blocked on All, so each one checks the new event.
				Monitor.PulseAll (All);
			}
		}

		// The first event from index 'from' on that match takes, waited for up to 20 seconds.
		public Bundle Wait (Func<Bundle, bool> match, int from = 0)
		{
			// A single deadline covers the whole call, so a match must arrive within 20 seconds of
			// calling, however many other events come first.
			var end = DateTime.UtcNow.AddSeconds (20);
			lock (All)
				for (int seen = from; ; seen++) {
					// Waits only for what remains of the deadline; once it has passed,
					// TimeSpan.Zero makes Monitor.Wait time out at once and the test throws.
					while (seen == All.Count)
						if (!Monitor.Wait (All, end > DateTime.UtcNow ? end - DateTime.UtcNow : TimeSpan.Zero))
							throw new Exception ("no such event came");
					// Events that do not match are passed over, not removed, so later waits can
					// still match them.
					if (match (All [seen]))
						return All [seen];
				}
		}

		/// <summary>
		/// Returns -1 when no such event has come; Ended adds 1 to it, so with no QUEUED event it
		/// searches from index 0.
		/// </summary>
		public int IndexOf (long id, int status, bool last = false)
		{
			lock (All)
				return last ? All.FindLastIndex (e => Is (e, id, status)) : All.FindIndex (e => Is (e, id, status));
		}
	}

	static Context app;
	static Events enqueued, updates, answers;
	/// <summary>
	/// The id that WifiOnlyWaitsForWifi leaves queued, read by WifiOnlyStartsOnWifi in a later
	/// call, so the static must still hold it between the two.
	/// </summary>
	static long waiting;

	static void Listen (Context context)
	{
		app = context;
		enqueued = new Events (context, EventEnqueuedFilter);
		updates = new Events (context, EventUpdateFilter);
		answers = new Events (context, EventQueryFilter);
	}

	static void Check (bool condition, string what)
	{
		if (!condition)
			throw new Exception ("failed: " + what);
	}

	static bool Is (Bundle e, long id, int status) => e.GetLong (ExtraId) == id && e.GetInt (ExtraStatus) == status;

	/// <summary>
	/// The same name always gives the same path, which is how Enqueue recognises its own enqueued
	/// event.
	/// </summary>
	static string FilePath (string name) => Path.Combine (app.FilesDir.AbsolutePath, "downloads", name);

	static void Send (int action, Action<Bundle> extras = null)
	{
		var bundle = new Bundle ();
		bundle.PutInt (ActionType, action);
		extras?.Invoke (bundle);
		// Unlike Enqueue, this hands the bundle to the instance's RunAction instead of sending it
		// through SendToService.
		GetInstance (app).RunAction (bundle);
	}

	static void SendId (int action, long id) => Send (action, b => b.PutLong (ExtraId, id));

	static long Enqueue (string url, string name, params string[] header)
	{
		var extras = new Bundle ();
		extras.PutInt (ActionType, ActionEnqueue);
		extras.PutString (ExtraUrl, url);
		extras.PutString (ExtraFilePath, FilePath (name));
		// A header is given as two strings, name then value; any further strings are ignored, and
		// a lone name fails on header [1].
		if (header.Length > 0) {
			var h = new Bundle ();
			h.PutString (ExtraHeaderName, header [0]);
			h.PutString (ExtraHeaderValue, header [1]);
			extras.PutParcelableArrayList (ExtraHeaders, new List<IParcelable> { h });
		}
		SendToService (app, extras);
		// The id comes from the first enqueued event with this file path, so the enqueues of one
		// test use distinct names.
		return enqueued.Wait (e => e.GetString (ExtraFilePath) == FilePath (name)).GetLong (ExtraId);
	}

	// The request's end after it was last queued again.
	static Bundle Ended (long id) => updates.Wait (e => Is (e, id, StatusDone) || Is (e, id, StatusError), updates.IndexOf (id, StatusQueued, true) + 1);

	// The request ended done and its file holds the server's bytes (byte i is i % 251).
	static void Downloaded (long id, string name, int size)
	{
		// Ended waits only after the request's last QUEUED update, so an earlier DONE or ERROR
		// from before a retry or restart is skipped.
		var done = Ended (id);
		Check (Is (done, id, StatusDone) && done.GetInt (ExtraProgress) == 100, name + " done with progress 100");
		Check (done.GetLong (ExtraDownloadedBytes) == size && done.GetLong (ExtraFileSize) == size, name + " sizes");
		var bytes = File.ReadAllBytes (FilePath (name));
		// The file must match the server's pattern byte for byte; for example, byte 251 must be 0
		// and byte 300 must be 49.
		Check (bytes.Length == size && bytes.Select ((b, i) => b == i % 251).All (x => x), name + " holds the server's bytes");
	}

	/// <summary>
	/// The answer is matched by queryId, and answers are never removed, so the queries within one
	/// test use distinct ids.
	/// </summary>
	static long[] Query (long queryId, int type, Action<Bundle> extras = null)
	{
		Send (ActionQuery, b => {
			b.PutInt (ExtraQueryType, type);
			b.PutLong (ExtraQueryId, queryId);
			extras?.Invoke (b);
		});
		// Ids are returned in the answer's order, and the callers compare them with SequenceEqual,
		// so order counts.
		return answers.Wait (e => e.GetLong (ExtraQueryId) == queryId).GetParcelableArrayList (ExtraQueryResult)
			.Cast<Bundle> ().Select (r => r.GetLong (ExtraId)).ToArray ();
	}

	public static void BuildConfigMakesJavaObject (Context context, string server)
	{
		// A nonzero Handle shows that the binding's constructor made a Java object.
		Check (new BuildConfig ().Handle != IntPtr.Zero, "a Java BuildConfig");
	}

	public static void HeaderGivesNameAndValue (Context context, string server)
	{
		var header = new Header ("Accept", "text/plain");
		Check (header.GetHeader () == "Accept" && header.Value == "text/plain", "the header's name and value");
	}

	public static void EnqueuedFilesDownload (Context context, string server)
	{
		Listen (context);
		long a = Enqueue (server + "/file/70000", "a.bin"), b = Enqueue (server + "/private/3000", "b.bin", "X-Token", "secret");
		Downloaded (a, "a.bin", 70000);
		Downloaded (b, "b.bin", 3000);
		// An index of 0 or more means at least one DOWNLOADING update came for that id.
		Check (updates.IndexOf (a, StatusDownloading) >= 0 && updates.IndexOf (b, StatusDownloading) >= 0, "each seen downloading");
	}

	public static void RefusedEnqueuesFail (Context context, string server)
	{
		Listen (context);
		var failed = new Events (context, EventEnqueueFailedFilter);
		Func<string, string, int> error = (url, path) => {
			Send (ActionEnqueue, b => { b.PutString (ExtraUrl, url); b.PutString (ExtraFilePath, path); });
			var e = failed.Wait (f => f.GetString (ExtraUrl) == url && f.GetString (ExtraFilePath) == path);
			// A refused enqueue reports EnqueueErrorId rather than a request id.
			Check (e.GetLong (ExtraId) == EnqueueErrorId, "the failure's id");
			return e.GetInt (ExtraError);
		};
		Check (error (server + "/file/10", "") == ErrorBadRequest, "an empty file path");
		Check (error ("ftp://127.0.0.1/x", FilePath ("x")) == ErrorBadRequest, "a url that isn't http(s)");
		// Stores a request for x first, so the next enqueue to the same path is refused as already
		// existing.
		Enqueue (server + "/file/10", "x");
		Check (error (server + "/file/20", FilePath ("x")) == ErrorRequestAlreadyExist, "a file path stored already");
	}

	public static void HttpErrorsEndRequests (Context context, string server)
	{
		Listen (context);
		long missing = Enqueue (server + "/missing", "missing"), broken = Enqueue (server + "/error", "broken");
		// Both are enqueued before either is awaited, so the two requests can run together.
		Bundle notFound = Ended (missing), serverError = Ended (broken);
		Check (Is (notFound, missing, StatusError) && notFound.GetInt (ExtraError) == ErrorHttpNotFound, "404");
		Check (Is (serverError, broken, StatusError) && serverError.GetInt (ExtraError) == ErrorServerError, "500");
	}

	public static void QueriesAnswerMatchingRequests (Context context, string server)
	{
		Listen (context);
		long good = Enqueue (server + "/file/100", "good"), bad = Enqueue (server + "/missing", "bad");
		// Both requests must have ended before the queries, so each has its final status.
		Ended (good);
		Ended (bad);
		Check (Query (7, QuerySingle, b => b.PutLong (ExtraId, good)).SequenceEqual (new [] { good }), "single");
		Check (Query (8, QueryByStatus, b => b.PutInt (ExtraStatus, StatusError)).SequenceEqual (new [] { bad }), "by status");
		// Expects the all-requests answer in enqueue order, good before bad.
		Check (Query (9, QueryAll).SequenceEqual (new [] { good, bad }), "all");
	}

	public static void ShutdownLeavesRequestForNextInstance (Context context, string server)
	{
		Listen (context);
		long id = Enqueue (server + "/slow/65536", "slow");
		updates.Wait (e => Is (e, id, StatusDownloading));
		// Gives the slow download time to write some bytes before Shutdown, so the file is
		// partial.
		Thread.Sleep (300);
		GetInstance (context).Shutdown ();
		Check (new FileInfo (FilePath ("slow")).Length < 65536, "a partial file");
		// ProcessPendingRequests brings the stopped request back, and Downloaded then waits past
		// its new QUEUED update.
		ProcessPendingRequests (context);
		Downloaded (id, "slow", 65536);
	}

	public static void PauseAndResumeContinue (Context context, string server)
	{
		Listen (context);
		// 100 ms between progress updates, the same setting that UpdatesKeepTheInterval checks
		// with 300.
		Send (ActionOnUpdateInterval, b => b.PutLong (ExtraOnUpdateInterval, 100));
		long id = Enqueue (server + "/slow/65536", "paused");
		// Waiting for bytes above zero makes sure the pause leaves a partial file.
		updates.Wait (e => Is (e, id, StatusDownloading) && e.GetLong (ExtraDownloadedBytes) > 0);
		SendId (ActionPause, id);
		long kept = updates.Wait (e => Is (e, id, StatusPaused)).GetLong (ExtraDownloadedBytes);
		Check (kept > 0 && kept < 65536 && new FileInfo (FilePath ("paused")).Length == kept, "the partial file stays");
		SendId (ActionResume, id);
		Downloaded (id, "paused", 65536);
	}

	public static void RetryAfterUrlUpdate (Context context, string server)
	{
		Listen (context);
		long id = Enqueue (server + "/missing", "retried");
		Check (Is (Ended (id), id, StatusError), "the 404 ends in error");
		Send (ActionUpdateRequestUrl, b => { b.PutLong (ExtraId, id); b.PutString (ExtraUrl, server + "/file/500"); });
		SendId (ActionRetry, id);
		// Without this wait, Ended could use the QUEUED update from before the 404 and return the
		// old ERROR.
		updates.Wait (e => Is (e, id, StatusQueued));
		Downloaded (id, "retried", 500);
	}

	public static void RemoveActions (Context context, string server)
	{
		Listen (context);
		// The first ToArray sends every enqueue before waiting on any of them; without it, each
		// request would be enqueued and awaited in turn.
		Func<string[], long[]> done = names => names.Select (n => Enqueue (server + "/file/10", n)).ToArray ().Select (id => { Ended (id); return id; }).ToArray ();
		Func<string, bool> exists = name => File.Exists (FilePath (name));
		var ids = done (new [] { "r0", "r1", "r2", "r3" });
		SendId (ActionRemove, ids [0]);
		SendId (ActionRemoveRequest, ids [1]);
		// Only the later action's update is awaited; the check on ids [0] expects its REMOVED
		// update to have come already.
		updates.Wait (e => Is (e, ids [1], StatusRemoved));
		Check (updates.IndexOf (ids [0], StatusRemoved) >= 0 && !exists ("r0") && exists ("r1"), "remove deletes the file, remove request keeps it");
		Check (Query (1, QueryAll).SequenceEqual (ids.Skip (2)), "their records are gone");
		Send (ActionRemoveRequestAll);
		Check (Query (2, QueryAll).Length == 0 && exists ("r2") && exists ("r3"), "remove request all keeps the files");
		done (new [] { "r4", "r5" });
		Send (ActionRemoveAll);
		Check (Query (3, QueryAll).Length == 0 && !exists ("r4") && !exists ("r5"), "remove all deletes the files");
	}

	public static void PriorityAndConcurrentLimit (Context context, string server)
	{
		Listen (context);
		// A limit of 1 and a slow first download keep normal and high queued long enough for
		// high's priority to change.
		Send (ActionConcurrentDownloadsLimit, b => b.PutInt (ExtraConcurrentDownloadsLimit, 1));
		long first = Enqueue (server + "/slow/16384", "first");
		long normal = Enqueue (server + "/file/10", "normal"), high = Enqueue (server + "/file/10", "high");
		Send (ActionPriority, b => { b.PutLong (ExtraId, high); b.PutInt (ExtraPriority, PriorityHigh); });
		Ended (normal);
		// High starts only after first is done, and normal starts only after high is done.
		Check (updates.IndexOf (first, StatusDone) < updates.IndexOf (high, StatusDownloading)
			&& updates.IndexOf (high, StatusDone) < updates.IndexOf (normal, StatusDownloading), "one at a time, high priority first");
		Send (ActionConcurrentDownloadsLimit, b => b.PutInt (ExtraConcurrentDownloadsLimit, 2));
		long x = Enqueue (server + "/slow/16384", "x"), y = Enqueue (server + "/slow/16384", "y");
		Ended (x);
		Ended (y);
		// y started downloading before x was done, so two downloads ran at once.
		Check (updates.IndexOf (y, StatusDownloading) < updates.IndexOf (x, StatusDone), "two at once");
	}

	// On a network that isn't Wi-Fi; FetchTest.java then turns Wi-Fi on and runs WifiOnlyStartsOnWifi.
	public static void WifiOnlyWaitsForWifi (Context context, string server)
	{
		Listen (context);
		Func<string, long> queued = name => {
			// Each request is enqueued under a Wi-Fi-only setting; after 500 ms it must still be
			// QUEUED, queried with its own id as the query id.
			Send (ActionNetwork, b => b.PutInt (ExtraNetworkId, NetworkWifi));
			long id = Enqueue (server + "/file/10", name);
			Thread.Sleep (500);
			Check (Query (id, QueryByStatus, b => b.PutInt (ExtraStatus, StatusQueued)).Contains (id), "it stays queued");
			return id;
		};
		long any = queued ("any");
		Send (ActionNetwork, b => b.PutInt (ExtraNetworkId, NetworkAll));
		Check (Is (Ended (any), any, StatusDone), "NETWORK_ALL starts it");
		// The second request stays queued, and its id is kept for WifiOnlyStartsOnWifi.
		waiting = queued ("wifi");
	}

	public static void WifiOnlyStartsOnWifi (Context context, string server)
	{
		// There is no Listen here: the receivers and app from the earlier test are still in use.
		ProcessPendingRequests (context);
		Check (Is (Ended (waiting), waiting, StatusDone), "Wi-Fi starts it");
	}

	public static void UpdatesKeepTheInterval (Context context, string server)
	{
		Listen (context);
		Send (ActionOnUpdateInterval, b => b.PutLong (ExtraOnUpdateInterval, 300));
		long id = Enqueue (server + "/slow/131072", "interval");
		Ended (id);
		// Times lines up with All by index, so this keeps the arrival times of this request's
		// DOWNLOADING updates that report bytes.
		var times = updates.Times.Where ((t, i) => Is (updates.All [i], id, StatusDownloading) && updates.All [i].GetLong (ExtraDownloadedBytes) > 0).ToList ();
		Check (times.Count >= 2, "progress updates came");
		for (int i = 1; i < times.Count; i++) // less 30 ms for the broadcasts' delivery
			Check ((times [i] - times [i - 1]).TotalMilliseconds >= 270, "updates 300 ms apart, not " + (times [i] - times [i - 1]).TotalMilliseconds);
	}

	// FetchTest.java reads the log lines after each of the two.
	public static void LoggingOn (Context context, string server) => LogWhileDownloading (context, server, true);

	public static void LoggingOff (Context context, string server) => LogWhileDownloading (context, server, false);

	static void LogWhileDownloading (Context context, string server, bool on)
	{
		Listen (context);
		Send (ActionLogging, b => b.PutBoolean (ExtraLoggingId, on));
		// A small download to log during; "logged" + on gives "loggedTrue" or "loggedFalse", so
		// the two runs use distinct paths.
		Ended (Enqueue (server + "/file/10", "logged" + on));
	}
}
