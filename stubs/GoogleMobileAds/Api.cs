// Stand-in for the Google Mobile Ads types that src/ names; ads are not rebuilt and no member of
// these is called, so they are empty.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}
