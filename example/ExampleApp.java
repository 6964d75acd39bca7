import com.ralbevex.fetch.FetchService;
import mono.android.Runtime;
import org.junit.Test;
import org.junit.runner.RunWith;
import org.robolectric.RobolectricTestRunner;
import org.robolectric.RuntimeEnvironment;
import org.robolectric.annotation.LooperMode;

/** Hosts Example.cs as a device would: an Application context, the main looper on its own thread, Mono started. */
@RunWith(RobolectricTestRunner.class)
@LooperMode(LooperMode.Mode.INSTRUMENTATION_TEST)
public class ExampleApp {
	@Test
	public void main() {
		Runtime.run("Example.dll", "Example.Main", RuntimeEnvironment.getApplication(), System.getProperty("urls"));
		FetchService.getInstance(RuntimeEnvironment.getApplication()).shutdown();
	}
}
