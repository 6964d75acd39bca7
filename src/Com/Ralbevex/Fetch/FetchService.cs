/*
 * Binds the Java FetchService class, copying its constant fields into C# and forwarding its
 * methods through JNI. The sixteen distinct integer action codes run from 310 to 325. Alongside
 * them are string constants for extra keys and event actions, and the query types 480 to 482; the
 * status, error, priority and network codes sit in InterfaceConsts. All of these are compile-time
 * values, so reading them never calls into Java. The static members call Java static methods on
 * class_ref, while RunAction and Shutdown call Java instance methods on Handle and so need a peer,
 * such as one returned by GetInstance. Every JNI method ID is resolved on first use and then
 * cached in its own static field.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Ralbevex.Fetch {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']"
	[global::Android.Runtime.Register ("com/ralbevex/fetch/FetchService", DoNotGenerateAcw=true)]
	public sealed class FetchService : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_CONCURRENT_DOWNLOADS_LIMIT']"
		[Register ("ACTION_CONCURRENT_DOWNLOADS_LIMIT")]
		public const int ActionConcurrentDownloadsLimit = (int) 321;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_ENQUEUE']"
		[Register ("ACTION_ENQUEUE")]
		public const int ActionEnqueue = (int) 310;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_LOGGING']"
		[Register ("ACTION_LOGGING")]
		public const int ActionLogging = (int) 320;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_NETWORK']"
		[Register ("ACTION_NETWORK")]
		public const int ActionNetwork = (int) 314;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_ON_UPDATE_INTERVAL']"
		[Register ("ACTION_ON_UPDATE_INTERVAL")]
		public const int ActionOnUpdateInterval = (int) 323;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_PAUSE']"
		[Register ("ACTION_PAUSE")]
		public const int ActionPause = (int) 311;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_PRIORITY']"
		[Register ("ACTION_PRIORITY")]
		public const int ActionPriority = (int) 317;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_PROCESS_PENDING']"
		[Register ("ACTION_PROCESS_PENDING")]
		public const int ActionProcessPending = (int) 315;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_QUERY']"
		[Register ("ACTION_QUERY")]
		public const int ActionQuery = (int) 316;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_REMOVE']"
		[Register ("ACTION_REMOVE")]
		public const int ActionRemove = (int) 313;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_REMOVE_ALL']"
		[Register ("ACTION_REMOVE_ALL")]
		public const int ActionRemoveAll = (int) 319;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_REMOVE_REQUEST']"
		[Register ("ACTION_REMOVE_REQUEST")]
		public const int ActionRemoveRequest = (int) 324;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_REMOVE_REQUEST_ALL']"
		[Register ("ACTION_REMOVE_REQUEST_ALL")]
		public const int ActionRemoveRequestAll = (int) 325;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_RESUME']"
		[Register ("ACTION_RESUME")]
		public const int ActionResume = (int) 312;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_RETRY']"
		[Register ("ACTION_RETRY")]
		public const int ActionRetry = (int) 318;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_TYPE']"
		[Register ("ACTION_TYPE")]
		public const string ActionType = (string) "com.ralbevex.fetch.action_type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ACTION_UPDATE_REQUEST_URL']"
		[Register ("ACTION_UPDATE_REQUEST_URL")]
		public const int ActionUpdateRequestUrl = (int) 322;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EVENT_ACTION_ENQUEUED']"
		[Register ("EVENT_ACTION_ENQUEUED")]
		public const string EventActionEnqueued = (string) "com.ralbevex.fetch.event_action_enqueued";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EVENT_ACTION_ENQUEUE_FAILED']"
		[Register ("EVENT_ACTION_ENQUEUE_FAILED")]
		public const string EventActionEnqueueFailed = (string) "com.ralbevex.fetch.event_action_enqueue_failed";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EVENT_ACTION_QUERY']"
		[Register ("EVENT_ACTION_QUERY")]
		public const string EventActionQuery = (string) "com.ralbevex.fetch.event_action_query";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EVENT_ACTION_UPDATE']"
		[Register ("EVENT_ACTION_UPDATE")]
		public const string EventActionUpdate = (string) "com.ralbevex.fetch.event_action_update";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_CONCURRENT_DOWNLOADS_LIMIT']"
		[Register ("EXTRA_CONCURRENT_DOWNLOADS_LIMIT")]
		public const string ExtraConcurrentDownloadsLimit = (string) "com.ralbevex.fetch.extra_concurrent_download_limit";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_DOWNLOADED_BYTES']"
		[Register ("EXTRA_DOWNLOADED_BYTES")]
		public const string ExtraDownloadedBytes = (string) "com.ralbevex.fetch.extra_downloaded_bytes";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_ERROR']"
		[Register ("EXTRA_ERROR")]
		public const string ExtraError = (string) "com.ralbevex.fetch.extra_error";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_FILE_PATH']"
		[Register ("EXTRA_FILE_PATH")]
		public const string ExtraFilePath = (string) "com.ralbevex.fetch.extra_file_path";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_FILE_SIZE']"
		[Register ("EXTRA_FILE_SIZE")]
		public const string ExtraFileSize = (string) "com.ralbevex.fetch.extra_file_size";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_HEADERS']"
		[Register ("EXTRA_HEADERS")]
		public const string ExtraHeaders = (string) "com.ralbevex.fetch.extra_headers";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_HEADER_NAME']"
		[Register ("EXTRA_HEADER_NAME")]
		public const string ExtraHeaderName = (string) "com.ralbevex.fetch.extra_header_name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_HEADER_VALUE']"
		[Register ("EXTRA_HEADER_VALUE")]
		public const string ExtraHeaderValue = (string) "com.ralbevex.fetch.extra_header_value";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_ID']"
		[Register ("EXTRA_ID")]
		public const string ExtraId = (string) "com.ralbevex.fetch.extra_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_LOGGING_ID']"
		[Register ("EXTRA_LOGGING_ID")]
		public const string ExtraLoggingId = (string) "com.ralbevex.fetch.extra_logging_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_NETWORK_ID']"
		[Register ("EXTRA_NETWORK_ID")]
		public const string ExtraNetworkId = (string) "com.ralbevex.fetch.extra_network_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_ON_UPDATE_INTERVAL']"
		[Register ("EXTRA_ON_UPDATE_INTERVAL")]
		public const string ExtraOnUpdateInterval = (string) "com.ralbevex.fetch.extra_on_update_interval";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_PRIORITY']"
		[Register ("EXTRA_PRIORITY")]
		public const string ExtraPriority = (string) "com.ralbevex.fetch.extra_priority";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_PROGRESS']"
		[Register ("EXTRA_PROGRESS")]
		public const string ExtraProgress = (string) "com.ralbevex.fetch.extra_progress";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_QUERY_ID']"
		[Register ("EXTRA_QUERY_ID")]
		public const string ExtraQueryId = (string) "com.ralbevex.fetch.extra_query_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_QUERY_RESULT']"
		[Register ("EXTRA_QUERY_RESULT")]
		public const string ExtraQueryResult = (string) "com.ralbevex.fetch.extra_query_result";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_QUERY_TYPE']"
		[Register ("EXTRA_QUERY_TYPE")]
		public const string ExtraQueryType = (string) "com.ralbevex.fetch.extra_query_type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_STATUS']"
		[Register ("EXTRA_STATUS")]
		public const string ExtraStatus = (string) "com.ralbevex.fetch.extra_status";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='EXTRA_URL']"
		[Register ("EXTRA_URL")]
		public const string ExtraUrl = (string) "com.ralbevex.fetch.extra_url";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='QUERY_ALL']"
		[Register ("QUERY_ALL")]
		public const int QueryAll = (int) 481;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='QUERY_BY_STATUS']"
		[Register ("QUERY_BY_STATUS")]
		public const int QueryByStatus = (int) 482;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='QUERY_SINGLE']"
		[Register ("QUERY_SINGLE")]
		public const int QuerySingle = (int) 480;
		/// <summary>
		/// Cache for the Java FetchService class reference, filled on the first class_ref read. The
		/// `new` modifier hides the base Java.Lang.Object member, so this binding keeps a cache
		/// separate from the base class's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// Every static call and method-ID lookup in this class goes through this getter,
				// so the first such call also pays for finding the class.
				return JNIEnv.FindClass ("com/ralbevex/fetch/FetchService", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this peer binds,
		/// for use by the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FetchService); }
		}

		/// <summary>
		/// This is the only constructor and it is internal, so managed callers get instances from
		/// GetInstance rather than from new. It wraps an existing Java reference, and transfer
		/// decides whether the peer takes over that handle.
		/// </summary>
		internal FetchService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Constants copied from Java fields, grouped in a nested static class. NoError,
		/// EnqueueErrorId and DefaultEmptyValue are all -1, so a -1 on its own cannot tell them
		/// apart. Error codes are negative and lie between -101 and -117. Statuses run from 900 to
		/// 905, with StatusNotQueued set to -900. Priorities are 600 and 601, and networks are 200
		/// and 201. MaxDownloadsLimit is marked obsolete, so any use of it warns at compile time.
		/// </summary>
		public static class InterfaceConsts {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='DEFAULT_DOWNLOADS_LIMIT']"
			[Register ("DEFAULT_DOWNLOADS_LIMIT")]
			public const int DefaultDownloadsLimit = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='DEFAULT_EMPTY_VALUE']"
			[Register ("DEFAULT_EMPTY_VALUE")]
			public const int DefaultEmptyValue = (int) -1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='DEFAULT_ON_UPDATE_INTERVAL']"
			[Register ("DEFAULT_ON_UPDATE_INTERVAL")]
			public const long DefaultOnUpdateInterval = (long) 2000;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ENQUEUE_ERROR_ID']"
			[Register ("ENQUEUE_ERROR_ID")]
			public const int EnqueueErrorId = (int) -1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_BAD_REQUEST']"
			[Register ("ERROR_BAD_REQUEST")]
			public const int ErrorBadRequest = (int) -116;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_CONNECTION_TIMEOUT']"
			[Register ("ERROR_CONNECTION_TIMEOUT")]
			public const int ErrorConnectionTimeout = (int) -104;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_ENQUEUE_ERROR']"
			[Register ("ERROR_ENQUEUE_ERROR")]
			public const int ErrorEnqueueError = (int) -117;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_FILE_ALREADY_CREATED']"
			[Register ("ERROR_FILE_ALREADY_CREATED")]
			public const int ErrorFileAlreadyCreated = (int) -112;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_FILE_NOT_CREATED']"
			[Register ("ERROR_FILE_NOT_CREATED")]
			public const int ErrorFileNotCreated = (int) -102;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_FILE_NOT_FOUND']"
			[Register ("ERROR_FILE_NOT_FOUND")]
			public const int ErrorFileNotFound = (int) -111;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_HTTP_NOT_FOUND']"
			[Register ("ERROR_HTTP_NOT_FOUND")]
			public const int ErrorHttpNotFound = (int) -106;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_ILLEGAL_STATE']"
			[Register ("ERROR_ILLEGAL_STATE")]
			public const int ErrorIllegalState = (int) -109;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_NO_STORAGE_SPACE']"
			[Register ("ERROR_NO_STORAGE_SPACE")]
			public const int ErrorNoStorageSpace = (int) -108;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_REQUEST_ALREADY_EXIST']"
			[Register ("ERROR_REQUEST_ALREADY_EXIST")]
			public const int ErrorRequestAlreadyExist = (int) -113;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_SERVER_ERROR']"
			[Register ("ERROR_SERVER_ERROR")]
			public const int ErrorServerError = (int) -110;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_UNKNOWN']"
			[Register ("ERROR_UNKNOWN")]
			public const int ErrorUnknown = (int) -101;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_UNKNOWN_HOST']"
			[Register ("ERROR_UNKNOWN_HOST")]
			public const int ErrorUnknownHost = (int) -105;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='ERROR_WRITE_PERMISSION_DENIED']"
			[Register ("ERROR_WRITE_PERMISSION_DENIED")]
			public const int ErrorWritePermissionDenied = (int) -107;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='MAX_DOWNLOADS_LIMIT']"
			[Obsolete ("deprecated")]
			[Register ("MAX_DOWNLOADS_LIMIT")]
			public const int MaxDownloadsLimit = (int) 7;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='NETWORK_ALL']"
			[Register ("NETWORK_ALL")]
			public const int NetworkAll = (int) 200;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='NETWORK_WIFI']"
			[Register ("NETWORK_WIFI")]
			public const int NetworkWifi = (int) 201;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='NO_ERROR']"
			[Register ("NO_ERROR")]
			public const int NoError = (int) -1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='PRIORITY_HIGH']"
			[Register ("PRIORITY_HIGH")]
			public const int PriorityHigh = (int) 601;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='PRIORITY_NORMAL']"
			[Register ("PRIORITY_NORMAL")]
			public const int PriorityNormal = (int) 600;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_DONE']"
			[Register ("STATUS_DONE")]
			public const int StatusDone = (int) 903;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_DOWNLOADING']"
			[Register ("STATUS_DOWNLOADING")]
			public const int StatusDownloading = (int) 901;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_ERROR']"
			[Register ("STATUS_ERROR")]
			public const int StatusError = (int) 904;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_NOT_QUEUED']"
			[Register ("STATUS_NOT_QUEUED")]
			public const int StatusNotQueued = (int) -900;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_PAUSED']"
			[Register ("STATUS_PAUSED")]
			public const int StatusPaused = (int) 902;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_QUEUED']"
			[Register ("STATUS_QUEUED")]
			public const int StatusQueued = (int) 900;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/field[@name='STATUS_REMOVED']"
			[Register ("STATUS_REMOVED")]
			public const int StatusRemoved = (int) 905;
		}

		/// <summary>
		/// Cached method ID for the static getter below; it stays zero until the first read.
		/// </summary>
		static IntPtr id_getEventEnqueueFailedFilter;
		/// <summary>
		/// Each read calls the Java static getter again and wraps the returned filter in a managed
		/// IntentFilter. The result is not cached here, so a caller that needs the same filter
		/// object twice should keep it.
		/// </summary>
		public static global::Android.Content.IntentFilter EventEnqueueFailedFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='getEventEnqueueFailedFilter' and count(parameter)=0]"
			[Register ("getEventEnqueueFailedFilter", "()Landroid/content/IntentFilter;", "GetGetEventEnqueueFailedFilterHandler")]
			get {
				// The first read resolves the method by name and by a signature that takes no
				// arguments and returns an IntentFilter; later reads go straight to the call.
				if (id_getEventEnqueueFailedFilter == IntPtr.Zero)
					id_getEventEnqueueFailedFilter = JNIEnv.GetStaticMethodID (class_ref, "getEventEnqueueFailedFilter", "()Landroid/content/IntentFilter;");
				// TransferLocalRef hands the returned local reference to GetObject, which owns it
				// from then on, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Android.Content.IntentFilter> (JNIEnv.CallStaticObjectMethod (class_ref, id_getEventEnqueueFailedFilter), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getEventEnqueuedFilter;
		/// <summary>
		/// Follows the same pattern as EventEnqueueFailedFilter, with getEventEnqueuedFilter as the
		/// Java getter.
		/// </summary>
		public static global::Android.Content.IntentFilter EventEnqueuedFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='getEventEnqueuedFilter' and count(parameter)=0]"
			[Register ("getEventEnqueuedFilter", "()Landroid/content/IntentFilter;", "GetGetEventEnqueuedFilterHandler")]
			get {
				if (id_getEventEnqueuedFilter == IntPtr.Zero)
					id_getEventEnqueuedFilter = JNIEnv.GetStaticMethodID (class_ref, "getEventEnqueuedFilter", "()Landroid/content/IntentFilter;");
				// A new JNI call and a new wrap on every read, as with the other filter
				// properties.
				return global::Java.Lang.Object.GetObject<global::Android.Content.IntentFilter> (JNIEnv.CallStaticObjectMethod (class_ref, id_getEventEnqueuedFilter), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getEventQueryFilter;
		/// <summary>
		/// Returns the filter from the Java getEventQueryFilter as a managed IntentFilter, making
		/// one JNI call per read.
		/// </summary>
		public static global::Android.Content.IntentFilter EventQueryFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='getEventQueryFilter' and count(parameter)=0]"
			[Register ("getEventQueryFilter", "()Landroid/content/IntentFilter;", "GetGetEventQueryFilterHandler")]
			get {
				if (id_getEventQueryFilter == IntPtr.Zero)
					id_getEventQueryFilter = JNIEnv.GetStaticMethodID (class_ref, "getEventQueryFilter", "()Landroid/content/IntentFilter;");
				// The ID must have been stored by the check above before this call, or the call
				// would pass a zero method ID.
				return global::Java.Lang.Object.GetObject<global::Android.Content.IntentFilter> (JNIEnv.CallStaticObjectMethod (class_ref, id_getEventQueryFilter), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getEventUpdateFilter;
		/// <summary>
		/// Returns the filter from the Java getEventUpdateFilter, following the same
		/// lookup-then-call steps as the three properties above.
		/// </summary>
		public static global::Android.Content.IntentFilter EventUpdateFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='getEventUpdateFilter' and count(parameter)=0]"
			[Register ("getEventUpdateFilter", "()Landroid/content/IntentFilter;", "GetGetEventUpdateFilterHandler")]
			get {
				if (id_getEventUpdateFilter == IntPtr.Zero)
					id_getEventUpdateFilter = JNIEnv.GetStaticMethodID (class_ref, "getEventUpdateFilter", "()Landroid/content/IntentFilter;");
				return global::Java.Lang.Object.GetObject<global::Android.Content.IntentFilter> (JNIEnv.CallStaticObjectMethod (class_ref, id_getEventUpdateFilter), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID for the static Java method getInstance(Context).
		/// </summary>
		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstance", "(Landroid/content/Context;)Lcom/ralbevex/fetch/FetchService;", "")]
		public static unsafe global::Com.Ralbevex.Fetch.FetchService GetInstance (global::Android.Content.Context context)
		{
			// The lookup uses the full JNI signature, which must match the Java declaration
			// exactly for the method to be found.
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/ralbevex/fetch/FetchService;");
			// A single stack-allocated argument slot holds the Java handle of the context for the
			// duration of the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// The returned local reference is wrapped as a FetchService peer through the internal
			// (IntPtr, JniHandleOwnership) constructor, which is how managed code obtains
			// instances.
			return global::Java.Lang.Object.GetObject<global::Com.Ralbevex.Fetch.FetchService> (JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID for the static Java method processPendingRequests(Context).
		/// </summary>
		static IntPtr id_processPendingRequests_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='processPendingRequests' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("processPendingRequests", "(Landroid/content/Context;)V", "")]
		public static unsafe void ProcessPendingRequests (global::Android.Content.Context context)
		{
			// Resolved once, with a signature that takes a Context and returns void.
			if (id_processPendingRequests_Landroid_content_Context_ == IntPtr.Zero)
				id_processPendingRequests_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "processPendingRequests", "(Landroid/content/Context;)V");
			JValue* __args = stackalloc JValue [1];
			// The context is passed by its Java handle, in the single argument slot.
			__args [0] = new JValue (context);
			// Runs against the class rather than an instance, so it needs no FetchService from
			// GetInstance.
			JNIEnv.CallStaticVoidMethod (class_ref, id_processPendingRequests_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Cached ID for the instance method runAction(Bundle). It is looked up with GetMethodID
		/// rather than GetStaticMethodID because the call is made on an object.
		/// </summary>
		static IntPtr id_runAction_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='runAction' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("runAction", "(Landroid/os/Bundle;)V", "")]
		public unsafe void RunAction (global::Android.OS.Bundle bundle)
		{
			if (id_runAction_Landroid_os_Bundle_ == IntPtr.Zero)
				id_runAction_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "runAction", "(Landroid/os/Bundle;)V");
			JValue* __args = stackalloc JValue [1];
			// The bundle is passed by its Java handle as the only argument.
			__args [0] = new JValue (bundle);
			// Calls through this peer's Handle, so the peer must still be attached to its Java
			// object.
			JNIEnv.CallVoidMethod (Handle, id_runAction_Landroid_os_Bundle_, __args);
		}

		/// <summary>
		/// Cached ID for the static Java method sendToService(Context, Bundle).
		/// </summary>
		static IntPtr id_sendToService_Landroid_content_Context_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='sendToService' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Bundle']]"
		[Register ("sendToService", "(Landroid/content/Context;Landroid/os/Bundle;)V", "")]
		public static unsafe void SendToService (global::Android.Content.Context context, global::Android.OS.Bundle extras)
		{
			if (id_sendToService_Landroid_content_Context_Landroid_os_Bundle_ == IntPtr.Zero)
				id_sendToService_Landroid_content_Context_Landroid_os_Bundle_ = JNIEnv.GetStaticMethodID (class_ref, "sendToService", "(Landroid/content/Context;Landroid/os/Bundle;)V");
			// The two argument slots follow the order of the Java signature: the context first,
			// then the bundle of extras. Swapping them would pass objects of the wrong Java types.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context);
			__args [1] = new JValue (extras);
			// A static void call: it goes through class_ref, needs no instance and returns nothing
			// to the caller.
			JNIEnv.CallStaticVoidMethod (class_ref, id_sendToService_Landroid_content_Context_Landroid_os_Bundle_, __args);
		}

		/// <summary>
		/// Cached ID for the instance method shutdown().
		/// </summary>
		static IntPtr id_shutdown;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralbevex.fetch']/class[@name='FetchService']/method[@name='shutdown' and count(parameter)=0]"
		[Register ("shutdown", "()V", "")]
		public void Shutdown ()
		{
			if (id_shutdown == IntPtr.Zero)
				id_shutdown = JNIEnv.GetMethodID (class_ref, "shutdown", "()V");
			// Takes no arguments, so no JValue array is built; like RunAction, it calls through
			// this peer's Handle.
			JNIEnv.CallVoidMethod (Handle, id_shutdown);
		}
	}
}
