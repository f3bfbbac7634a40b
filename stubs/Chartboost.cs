// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service: no ad is fetched; a rewarded video plays
// through at once. The ad side's events are static delegates that the host may fire, as the SDK would.
using System;
using UnityEngine;

namespace ChartboostSDK {
	public class Chartboost {
		public static Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static Action<CBLocation, int> didCompleteRewardedVideo;

		public static void showRewardedVideo (CBLocation location) {
			Debug.Log ("Chartboost plays a rewarded video");
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo (location, 0);
		}
	}

	public class CBLocation {
		public static CBLocation ItemStore = new CBLocation ();
	}

	public enum CBImpressionError {
		NoAdFound
	}
}
