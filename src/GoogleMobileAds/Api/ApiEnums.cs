/*
 * Ad request enums: a user gender and a single native ad type.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	public enum NativeAdType
	{
		CustomTemplate = 0
	}
}
