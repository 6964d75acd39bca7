package com.ralbevex.fetch;

import android.content.Context;
import android.content.Intent;
import android.content.IntentFilter;
import android.content.SharedPreferences;
import android.net.ConnectivityManager;
import android.net.NetworkInfo;
import android.os.Bundle;
import android.util.Log;
import com.ralbevex.fetch.request.Header;
import java.io.*;
import java.net.*;
import java.util.*;
import java.util.concurrent.*;

/**
 * Downloads files over HTTP. Actions come in bundles (ACTION_TYPE and their extras) and run in order on the
 * service's worker thread; results go out as broadcasts limited to the app's package. Requests are stored in
 * SQLite and settings in SharedPreferences, so both outlast the instance.
 */
public final class FetchService implements FetchConst {
	public static final String ACTION_TYPE = "com.ralbevex.fetch.action_type";
	public static final int ACTION_ENQUEUE = 310, ACTION_PAUSE = 311, ACTION_RESUME = 312, ACTION_REMOVE = 313,
			ACTION_NETWORK = 314, ACTION_PROCESS_PENDING = 315, ACTION_QUERY = 316, ACTION_PRIORITY = 317, ACTION_RETRY = 318,
			ACTION_REMOVE_ALL = 319, ACTION_LOGGING = 320, ACTION_CONCURRENT_DOWNLOADS_LIMIT = 321,
			ACTION_UPDATE_REQUEST_URL = 322, ACTION_ON_UPDATE_INTERVAL = 323, ACTION_REMOVE_REQUEST = 324,
			ACTION_REMOVE_REQUEST_ALL = 325;
	public static final int QUERY_SINGLE = 480, QUERY_ALL = 481, QUERY_BY_STATUS = 482;

	public static final String EVENT_ACTION_ENQUEUED = "com.ralbevex.fetch.event_action_enqueued";
	public static final String EVENT_ACTION_ENQUEUE_FAILED = "com.ralbevex.fetch.event_action_enqueue_failed";
	public static final String EVENT_ACTION_QUERY = "com.ralbevex.fetch.event_action_query";
	public static final String EVENT_ACTION_UPDATE = "com.ralbevex.fetch.event_action_update";

	public static final String EXTRA_CONCURRENT_DOWNLOADS_LIMIT = "com.ralbevex.fetch.extra_concurrent_download_limit";
	public static final String EXTRA_DOWNLOADED_BYTES = "com.ralbevex.fetch.extra_downloaded_bytes";
	public static final String EXTRA_ERROR = "com.ralbevex.fetch.extra_error";
	public static final String EXTRA_FILE_PATH = "com.ralbevex.fetch.extra_file_path";
	public static final String EXTRA_FILE_SIZE = "com.ralbevex.fetch.extra_file_size";
	public static final String EXTRA_HEADERS = "com.ralbevex.fetch.extra_headers";
	public static final String EXTRA_HEADER_NAME = "com.ralbevex.fetch.extra_header_name";
	public static final String EXTRA_HEADER_VALUE = "com.ralbevex.fetch.extra_header_value";
	public static final String EXTRA_ID = "com.ralbevex.fetch.extra_id";
	public static final String EXTRA_LOGGING_ID = "com.ralbevex.fetch.extra_logging_id";
	public static final String EXTRA_NETWORK_ID = "com.ralbevex.fetch.extra_network_id";
	public static final String EXTRA_ON_UPDATE_INTERVAL = "com.ralbevex.fetch.extra_on_update_interval";
	public static final String EXTRA_PRIORITY = "com.ralbevex.fetch.extra_priority";
	public static final String EXTRA_PROGRESS = "com.ralbevex.fetch.extra_progress";
	public static final String EXTRA_QUERY_ID = "com.ralbevex.fetch.extra_query_id";
	public static final String EXTRA_QUERY_RESULT = "com.ralbevex.fetch.extra_query_result";
	public static final String EXTRA_QUERY_TYPE = "com.ralbevex.fetch.extra_query_type";
	public static final String EXTRA_STATUS = "com.ralbevex.fetch.extra_status";
	public static final String EXTRA_URL = "com.ralbevex.fetch.extra_url";

	private static final String TAG = "FetchService", NETWORK = "network", LIMIT = "limit", INTERVAL = "interval", LOGGING = "logging";
	private static FetchService instance;

	private final Context context;
	private final SharedPreferences settings;
	private final Database database;
	private final ExecutorService worker = Executors.newSingleThreadExecutor();
	/** The running downloads by request id; touched on the worker thread only. */
	private final Map<Long, Download> running = new HashMap<>();

	private FetchService(Context context) {
		this.context = context;
		settings = context.getSharedPreferences("com.ralbevex.fetch", Context.MODE_PRIVATE);
		database = new Database(context);
		worker.execute(() -> database.getWritableDatabase().execSQL("UPDATE requests SET status = ? WHERE status = ?",
				new Object[] {STATUS_QUEUED, STATUS_DOWNLOADING}));
	}

	public static synchronized FetchService getInstance(Context context) {
		if (instance == null)
			instance = new FetchService(context.getApplicationContext());
		return instance;
	}

	public static void sendToService(Context context, Bundle extras) {
		getInstance(context).runAction(extras);
	}

	public static void processPendingRequests(Context context) {
		Bundle extras = new Bundle();
		extras.putInt(ACTION_TYPE, ACTION_PROCESS_PENDING);
		sendToService(context, extras);
	}

	public static IntentFilter getEventUpdateFilter() {
		return new IntentFilter(EVENT_ACTION_UPDATE);
	}

	public static IntentFilter getEventEnqueuedFilter() {
		return new IntentFilter(EVENT_ACTION_ENQUEUED);
	}

	public static IntentFilter getEventEnqueueFailedFilter() {
		return new IntentFilter(EVENT_ACTION_ENQUEUE_FAILED);
	}

	public static IntentFilter getEventQueryFilter() {
		return new IntentFilter(EVENT_ACTION_QUERY);
	}

	/** Queues the action on the worker thread and returns at once. */
	public void runAction(Bundle extras) {
		worker.execute(() -> act(extras));
	}

	/** Ends the worker thread after the actions queued, stops the downloads (they stay queued), closes the database. */
	public void shutdown() {
		synchronized (FetchService.class) {
			if (instance == this)
				instance = null;
		}
		worker.shutdown();
		try {
			worker.awaitTermination(1, TimeUnit.MINUTES);
		} catch (InterruptedException e) {
			Thread.currentThread().interrupt();
		}
		for (long id : new ArrayList<>(running.keySet())) {
			halt(id);
			change(id, "status", STATUS_QUEUED);
		}
		database.close();
	}

	private void act(Bundle extras) {
		int action = extras.getInt(ACTION_TYPE, DEFAULT_EMPTY_VALUE);
		long id = extras.getLong(EXTRA_ID, DEFAULT_EMPTY_VALUE);
		Bundle request = database.get(id);
		int status = request == null ? STATUS_NOT_QUEUED : request.getInt(EXTRA_STATUS);
		switch (action) {
			case ACTION_ENQUEUE:
				enqueue(extras);
				break;
			case ACTION_QUERY:
				query(extras);
				break;
			case ACTION_PROCESS_PENDING:
				break;
			case ACTION_PAUSE:
				if (status == STATUS_DOWNLOADING || status == STATUS_QUEUED) {
					halt(id);
					change(id, "status", STATUS_PAUSED);
				}
				break;
			case ACTION_RESUME:
			case ACTION_RETRY:
				if (status == (action == ACTION_RESUME ? STATUS_PAUSED : STATUS_ERROR))
					change(id, "status", STATUS_QUEUED, "error", NO_ERROR);
				break;
			case ACTION_REMOVE:
			case ACTION_REMOVE_REQUEST:
				if (request != null)
					remove(request, action == ACTION_REMOVE);
				break;
			case ACTION_REMOVE_ALL:
			case ACTION_REMOVE_REQUEST_ALL:
				for (Bundle r : database.find(null, null))
					remove(r, action == ACTION_REMOVE_ALL);
				break;
			case ACTION_PRIORITY:
				database.update(id, "priority", extras.getInt(EXTRA_PRIORITY, PRIORITY_NORMAL));
				break;
			case ACTION_UPDATE_REQUEST_URL:
				if (status != STATUS_DOWNLOADING)
					database.update(id, "url", extras.getString(EXTRA_URL));
				break;
			case ACTION_NETWORK:
				settings.edit().putInt(NETWORK, extras.getInt(EXTRA_NETWORK_ID, NETWORK_ALL)).apply();
				break;
			case ACTION_CONCURRENT_DOWNLOADS_LIMIT:
				settings.edit().putInt(LIMIT, extras.getInt(EXTRA_CONCURRENT_DOWNLOADS_LIMIT, DEFAULT_DOWNLOADS_LIMIT)).apply();
				break;
			case ACTION_ON_UPDATE_INTERVAL:
				settings.edit().putLong(INTERVAL, extras.getLong(EXTRA_ON_UPDATE_INTERVAL, DEFAULT_ON_UPDATE_INTERVAL)).apply();
				break;
			case ACTION_LOGGING:
				settings.edit().putBoolean(LOGGING, extras.getBoolean(EXTRA_LOGGING_ID)).apply();
				break;
			default:
				return;
		}
		processPending();
	}

	private void enqueue(Bundle extras) {
		String url = extras.getString(EXTRA_URL), path = extras.getString(EXTRA_FILE_PATH);
		List<Header> headers = headers(extras);
		long id = ENQUEUE_ERROR_ID;
		int error = NO_ERROR;
		if (url == null || !url.matches("(?i)https?://.+") || path == null || path.isEmpty())
			error = ERROR_BAD_REQUEST;
		else if (!database.find("file_path = ?", null, path).isEmpty())
			error = ERROR_REQUEST_ALREADY_EXIST;
		else if (new File(path).exists())
			error = ERROR_FILE_ALREADY_CREATED;
		else if ((id = database.insert(url, path, headers, extras.getInt(EXTRA_PRIORITY, PRIORITY_NORMAL))) == -1)
			error = ERROR_ENQUEUE_ERROR;
		log("enqueue " + url + ": " + error);
		if (error == NO_ERROR) {
			broadcast(EVENT_ACTION_ENQUEUED, database.get(id));
			return;
		}
		Bundle failure = new Bundle();
		failure.putString(EXTRA_URL, url);
		failure.putString(EXTRA_FILE_PATH, path);
		failure.putLong(EXTRA_ID, ENQUEUE_ERROR_ID);
		failure.putInt(EXTRA_ERROR, error);
		broadcast(EVENT_ACTION_ENQUEUE_FAILED, failure);
	}

	private void query(Bundle extras) {
		int type = extras.getInt(EXTRA_QUERY_TYPE);
		Bundle result = new Bundle();
		result.putLong(EXTRA_QUERY_ID, extras.getLong(EXTRA_QUERY_ID, DEFAULT_EMPTY_VALUE));
		result.putParcelableArrayList(EXTRA_QUERY_RESULT, new ArrayList<>(
				type == QUERY_SINGLE ? database.find("id = ?", null, extras.getLong(EXTRA_ID))
				: type == QUERY_BY_STATUS ? database.find("status = ?", null, extras.getInt(EXTRA_STATUS))
				: database.find(null, null)));
		broadcast(EVENT_ACTION_QUERY, result);
	}

	private void remove(Bundle request, boolean deleteFile) {
		long id = request.getLong(EXTRA_ID);
		halt(id);
		if (deleteFile)
			new File(request.getString(EXTRA_FILE_PATH)).delete();
		database.delete(id);
		request.putInt(EXTRA_STATUS, STATUS_REMOVED);
		log("removed " + id);
		broadcast(EVENT_ACTION_UPDATE, request);
	}

	/** Starts queued requests, high priority and then oldest first, while the limit and the network allow. */
	private void processPending() {
		if (settings.getInt(NETWORK, NETWORK_ALL) == NETWORK_WIFI) {
			NetworkInfo network = ((ConnectivityManager) context.getSystemService(Context.CONNECTIVITY_SERVICE)).getActiveNetworkInfo();
			if (network == null || !network.isConnected() || network.getType() != ConnectivityManager.TYPE_WIFI)
				return;
		}
		for (Bundle request : database.find("status = ?", "priority DESC, id", STATUS_QUEUED)) {
			if (running.size() >= settings.getInt(LIMIT, DEFAULT_DOWNLOADS_LIMIT))
				return;
			Download download = new Download(request);
			running.put(download.id, download);
			change(download.id, "status", STATUS_DOWNLOADING);
			log("downloading " + download.id);
			download.start();
		}
	}

	/** Stops the request's download, if it runs, and stores the bytes that its file holds. */
	private void halt(long id) {
		Download download = running.remove(id);
		if (download == null)
			return;
		download.stopped = true;
		try {
			download.join(5000);
		} catch (InterruptedException e) {
			Thread.currentThread().interrupt();
		}
		database.update(id, "downloaded", new File(download.path).length());
	}

	private void finished(Download download, int error) {
		if (running.get(download.id) != download)
			return;
		running.remove(download.id);
		log("finished " + download.id + ": " + error);
		if (error == NO_ERROR)
			change(download.id, "status", STATUS_DONE, "downloaded", download.downloaded, "file_size", download.downloaded);
		else
			change(download.id, "status", STATUS_ERROR, "error", error, "downloaded", download.downloaded);
		processPending();
	}

	private void progress(Download download, long bytes) {
		if (running.get(download.id) == download)
			change(download.id, "downloaded", bytes);
	}

	/** Stores the columns' new values and sends the request's update. */
	private void change(long id, Object... columnsAndValues) {
		database.update(id, columnsAndValues);
		broadcast(EVENT_ACTION_UPDATE, database.get(id));
	}

	/** The headers that a bundle carries in EXTRA_HEADERS, if any. */
	private static List<Header> headers(Bundle extras) {
		List<Header> headers = new ArrayList<>();
		ArrayList<Bundle> given = extras.getParcelableArrayList(EXTRA_HEADERS);
		for (Bundle h : given == null ? new ArrayList<Bundle>() : given)
			headers.add(new Header(h.getString(EXTRA_HEADER_NAME), h.getString(EXTRA_HEADER_VALUE)));
		return headers;
	}

	private void broadcast(String action, Bundle extras) {
		context.sendBroadcast(new Intent(action).setPackage(context.getPackageName()).putExtras(extras));
	}

	private void log(String text) {
		if (settings.getBoolean(LOGGING, false))
			Log.d(TAG, text);
	}

	/** One request's HTTP GET into its file, on a thread of its own; it reports to the worker thread. */
	private final class Download extends Thread {
		final long id;
		final String url, path;
		final List<Header> headers;
		volatile boolean stopped;
		long downloaded;

		Download(Bundle request) {
			id = request.getLong(EXTRA_ID);
			url = request.getString(EXTRA_URL);
			path = request.getString(EXTRA_FILE_PATH);
			downloaded = request.getLong(EXTRA_DOWNLOADED_BYTES);
			headers = headers(request);
		}

		@Override
		public void run() {
			int error = NO_ERROR;
			try {
				transfer();
			} catch (Failure e) {
				error = e.error;
			} catch (UnknownHostException e) {
				error = ERROR_UNKNOWN_HOST;
			} catch (SocketTimeoutException e) {
				error = ERROR_CONNECTION_TIMEOUT;
			} catch (IllegalStateException e) {
				error = ERROR_ILLEGAL_STATE;
			} catch (IOException | RuntimeException e) {
				error = String.valueOf(e.getMessage()).contains("No space left") ? ERROR_NO_STORAGE_SPACE : ERROR_UNKNOWN;
			}
			int result = error;
			report(() -> finished(this, result));
		}

		/** Hands a report to the worker thread, unless this download was stopped or the service is shutting down. */
		private void report(Runnable report) {
			try {
				if (!stopped)
					worker.execute(report);
			} catch (RejectedExecutionException e) {
				// shutdown() stops this download next
			}
		}

		private void transfer() throws IOException {
			File file = new File(path), folder = file.getAbsoluteFile().getParentFile();
			if (downloaded > 0 && !file.exists())
				throw new Failure(ERROR_FILE_NOT_FOUND);
			long have = file.length();
			HttpURLConnection connection = (HttpURLConnection) new URL(url).openConnection();
			connection.setConnectTimeout(30000);
			connection.setReadTimeout(30000);
			for (Header h : headers)
				connection.setRequestProperty(h.getHeader(), h.getValue());
			if (have > 0)
				connection.setRequestProperty("Range", "bytes=" + have + "-");
			int code = connection.getResponseCode();
			if (code >= 400)
				throw new Failure(code == 404 ? ERROR_HTTP_NOT_FOUND : code >= 500 ? ERROR_SERVER_ERROR : ERROR_BAD_REQUEST);
			if (code != 206)
				have = 0;
			if (connection.getContentLengthLong() >= 0)
				database.update(id, "file_size", connection.getContentLengthLong() + have);
			if (!folder.isDirectory() && !folder.mkdirs())
				throw new Failure(ERROR_FILE_NOT_CREATED);
			if (!folder.canWrite())
				throw new Failure(ERROR_WRITE_PERMISSION_DENIED);
			long interval = settings.getLong(INTERVAL, DEFAULT_ON_UPDATE_INTERVAL), last = System.currentTimeMillis();
			try (InputStream in = connection.getInputStream(); OutputStream out = new FileOutputStream(file, have > 0)) {
				byte[] buffer = new byte[8192];
				for (int n; (n = in.read(buffer)) > 0 && !stopped; ) {
					out.write(buffer, 0, n);
					downloaded = have += n;
					if (System.currentTimeMillis() - last >= interval) {
						last = System.currentTimeMillis();
						long bytes = have;
						report(() -> progress(this, bytes));
					}
				}
			} catch (FileNotFoundException e) {
				throw new Failure(ERROR_FILE_NOT_CREATED);
			}
		}
	}

	/** A download's end with one of the ERROR_ codes. */
	private static final class Failure extends IOException {
		final int error;

		Failure(int error) {
			this.error = error;
		}
	}
}
