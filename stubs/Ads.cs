// Stand-in for Unity Ads (its static Advertisement API): once initialized it is always ready and
// every ad is watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }
		public static void Show(string placementId) { Show(placementId, null); }
		public static void Show(string placementId, ShowOptions options) {
			options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}

		public static class Banner {
			public static void Hide(bool destroy = false) { }
		}
	}
}
