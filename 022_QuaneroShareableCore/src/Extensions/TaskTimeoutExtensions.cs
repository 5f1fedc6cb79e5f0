namespace Quanero.Shareable.Core.Extensions;

public static class TaskTimeoutExtensions {
	// <summary>
	// Runs <paramref name="action"/> on the thread pool and returns <c>true</c> if it
	// completes within <paramref name="timeout"/>, <c>false</c> otherwise.
	// The action continues running in the background if the timeout expires.
	// </summary>
	public static bool RunWithTimeout(Action action,
	                                  TimeSpan timeout) {
		// A fault inside the timeout is rethrown as AggregateException instead of returning false.
		return Task.Run(action)
		           .Wait(timeout);
	}

	// <summary>
	// Runs <paramref name="asyncAction"/> on the thread pool and returns
	// <c>true</c> if it completes within <paramref name="timeout"/>, <c>false</c> otherwise.
	// </summary>
	public static Task<bool> RunWithTimeoutAsync(Func<Task> asyncAction,
	                                             TimeSpan timeout) {
		// Blocking on the async delegate inside Task.Run turns it into one thread-pool task, so
		// Wait sees its faults.
		var task = Task.Run(new Action(() => asyncAction()
		                                              .GetAwaiter()
		                                              .GetResult()));

		// Reading Exception marks a fault as observed, so a failure after the timeout does not
		// raise UnobservedTaskException.
		_ = task.ContinueWith(t => t.Exception,
		                      TaskContinuationOptions.NotOnRanToCompletion |
		                      TaskContinuationOptions.NotOnCanceled        |
		                      TaskContinuationOptions.ExecuteSynchronously);

		// Wait blocks the caller until completion or timeout; the returned task is always already
		// complete.
		return Task.FromResult(task.Wait(timeout));
	}
}
