/*
 * Option types for the mobile services layer: ad networks, formats and banner placement, clip
 * scaling, saved-game read source and conflict handling, store and product kinds, notification
 * permissions and repeats, and Giphy upload parameters.
 */
using System;

namespace EasyMobile
{
	public enum AdNetwork
	{
		None = 0,
		AdColony = 1,
		AdMob = 2,
		Chartboost = 3,
		Heyzap = 4,
		UnityAds = 5
	}

	public enum AdType
	{
		Banner = 0,
		Interstitial = 1,
		Rewarded = 2
	}

	public enum BannerAdNetwork
	{
		None = 0,
		/// <summary>
		/// Only two networks are listed, but their numbers equal the matching AdNetwork values, so
		/// a cast keeps the network: BannerAdNetwork.Heyzap is 4, and (AdNetwork)4 is
		/// AdNetwork.Heyzap.
		/// </summary>
		AdMob = 2,
		Heyzap = 4
	}

	public enum BannerAdPosition
	{
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5
	}

	public enum ClipPlayerScaleMode
	{
		None = 0,
		AutoHeight = 1,
		AutoWidth = 2
	}

	public enum GPGSSavedGameDataSource
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1
	}

	public struct GiphyUploadParams
	{
		public string localImagePath;
		public string sourceImageUrl;
		public string tags;
		public string sourcePostUrl;
		public bool isHidden;
	}

	public enum IAPAndroidStore
	{
		GooglePlay = 0,
		AmazonAppStore = 1,
		SamsungApps = 2,
		NotSpecified = 3
	}

	public enum IAPProductType
	{
		Consumable = 0,
		NonConsumable = 1,
		Subscription = 2
	}

	public enum IAPStore
	{
		AmazonApps = 0,
		AppleAppStore = 1,
		GooglePlay = 2,
		MacAppStore = 3,
		SamsungApps = 4,
		WindowsStore = 5
	}

	public enum InterstitialAdNetwork
	{
		None = 0,
		AdColony = 1,
		AdMob = 2,
		Chartboost = 3,
		Heyzap = 4,
		UnityAds = 5
	}

	/// <summary>
	/// Values are distinct bits, so options combine with bitwise OR: Alert | Sound is 5, with Badge
	/// (2) unset.
	/// </summary>
	[Flags]
	public enum NotificationAuthOptions
	{
		Alert = 1,
		Badge = 2,
		Sound = 4
	}

	public enum NotificationRepeat
	{
		None = 0,
		EveryMinute = 1,
		EveryHour = 2,
		EveryDay = 3,
		EveryWeek = 4
	}

	public enum PushNotificationProvider
	{
		None = 0,
		OneSignal = 1
	}

	public enum RewardedAdNetwork
	{
		None = 0,
		AdColony = 1,
		AdMob = 2,
		Chartboost = 3,
		Heyzap = 4,
		UnityAds = 5
	}

	public enum SavedGameConflictResolutionStrategy
	{
		UseBase = 0,
		UseRemote = 1
	}

	/// <summary>
	/// Given both versions of a saved game and their data, a resolver returns which one to keep.
	/// </summary>
	public delegate SavedGameConflictResolutionStrategy SavedGameConflictResolver(SavedGame baseVersion, byte[] baseVersionData, SavedGame remoteVersion, byte[] remoteVersionData);
}
