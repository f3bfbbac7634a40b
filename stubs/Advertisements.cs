// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ad is fetched or shown; every
// placement reports to its callback that it was watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public class Advertisement {
		public static void Show (string placementId, ShowOptions options) {
			Debug.Log ("Unity Ads plays " + placementId);
			options.resultCallback (ShowResult.Finished);
		}
	}
}
