import static org.junit.Assert.assertEquals;
import static org.junit.Assert.assertFalse;
import static org.junit.Assert.assertTrue;
import static org.robolectric.Shadows.shadowOf;

import android.app.Application;
import android.net.ConnectivityManager;
import android.net.NetworkInfo;
import com.ralbevex.fetch.FetchService;
import com.sun.net.httpserver.HttpExchange;
import com.sun.net.httpserver.HttpServer;
import java.io.IOException;
import java.io.OutputStream;
import java.net.InetSocketAddress;
import java.util.concurrent.Executors;
import mono.android.Runtime;
import org.junit.After;
import org.junit.AfterClass;
import org.junit.BeforeClass;
import org.junit.Test;
import org.junit.runner.RunWith;
import org.robolectric.RobolectricTestRunner;
import org.robolectric.RuntimeEnvironment;
import org.robolectric.annotation.LooperMode;
import org.robolectric.shadows.ShadowLog;
import org.robolectric.shadows.ShadowNetworkInfo;

/** Runs each C# test of Tests.cs through Mono, against an HTTP server on 127.0.0.1. */
@RunWith(RobolectricTestRunner.class)
@LooperMode(LooperMode.Mode.INSTRUMENTATION_TEST)
public class FetchTest {
	private static HttpServer server;
	private static final StringBuffer ranges = new StringBuffer();

	/**
	 * /file/N, /slow/N (4096 bytes each 50 ms) and /private/N (needs X-Token: secret) serve N bytes, byte i being
	 * i % 251, from a Range's start; /error answers 500, anything else 404.
	 */
	@BeforeClass
	public static void serve() throws IOException {
		server = HttpServer.create(new InetSocketAddress("127.0.0.1", 0), 0);
		server.setExecutor(Executors.newCachedThreadPool());
		server.createContext("/", FetchTest::answer);
		server.start();
	}

	@AfterClass
	public static void stop() {
		server.stop(0);
	}

	private static void answer(HttpExchange exchange) throws IOException {
		String path = exchange.getRequestURI().getPath(), range = exchange.getRequestHeaders().getFirst("Range");
		String[] parts = path.split("/");
		if (range != null)
			ranges.append(path).append(' ').append(range).append('\n');
		if (path.equals("/error") || path.startsWith("/private/") && !"secret".equals(exchange.getRequestHeaders().getFirst("X-Token"))) {
			exchange.sendResponseHeaders(path.equals("/error") ? 500 : 403, -1);
		} else if (parts.length == 3 && parts[1].matches("file|slow|private")) {
			int size = Integer.parseInt(parts[2]), from = range == null ? 0 : Integer.parseInt(range.replaceAll("\\D", ""));
			exchange.sendResponseHeaders(range == null ? 200 : 206, size - from);
			try (OutputStream out = exchange.getResponseBody()) {
				for (int i = from; i < size; i++) {
					out.write(i % 251);
					if (parts[1].equals("slow") && i % 4096 == 4095) {
						out.flush();
						Thread.sleep(50);
					}
				}
			} catch (InterruptedException | IOException e) {
				// the client went away
			}
		} else {
			exchange.sendResponseHeaders(404, -1);
		}
		exchange.close();
	}

	@After
	public void shutdown() {
		FetchService.getInstance(RuntimeEnvironment.getApplication()).shutdown();
	}

	private static void run(String test) {
		Runtime.run("Tests.dll", "Tests." + test, RuntimeEnvironment.getApplication(), "http://127.0.0.1:" + server.getAddress().getPort());
	}

	private static void network(int type) {
		Application app = RuntimeEnvironment.getApplication();
		shadowOf(app.getSystemService(ConnectivityManager.class)).setActiveNetworkInfo(ShadowNetworkInfo.newInstance(
				NetworkInfo.DetailedState.CONNECTED, type, 0, true, NetworkInfo.State.CONNECTED));
	}

	@Test public void buildConfig() { run("BuildConfigMakesJavaObject"); }
	@Test public void header() { run("HeaderGivesNameAndValue"); }
	@Test public void enqueue() { run("EnqueuedFilesDownload"); }
	@Test public void refusedEnqueues() { run("RefusedEnqueuesFail"); }
	@Test public void httpErrors() { run("HttpErrorsEndRequests"); }
	@Test public void queries() { run("QueriesAnswerMatchingRequests"); }
	@Test public void shutdownAndProcessPending() { run("ShutdownLeavesRequestForNextInstance"); }

	@Test
	public void pauseResume() {
		ranges.setLength(0);
		run("PauseAndResumeContinue");
		assertTrue(ranges.toString(), ranges.toString().matches("(?s).*/slow/65536 bytes=[1-9][0-9]*-.*"));
	}

	@Test public void retry() { run("RetryAfterUrlUpdate"); }
	@Test public void remove() { run("RemoveActions"); }
	@Test public void priorityAndLimit() { run("PriorityAndConcurrentLimit"); }
	@Test public void onUpdateInterval() { run("UpdatesKeepTheInterval"); }

	@Test
	public void network() {
		network(ConnectivityManager.TYPE_MOBILE);
		run("WifiOnlyWaitsForWifi");
		network(ConnectivityManager.TYPE_WIFI);
		run("WifiOnlyStartsOnWifi");
	}

	@Test
	public void logging() {
		run("LoggingOn");
		assertFalse(ShadowLog.getLogsForTag("FetchService").isEmpty());
		ShadowLog.clear();
		run("LoggingOff");
		assertEquals(0, ShadowLog.getLogsForTag("FetchService").size());
	}
}
