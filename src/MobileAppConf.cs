public class MobileAppConf
{
	public static readonly string GOOGLE_PLAY_APP_ID = "YOUR_GOOGLE_PLAY_APP_ID";
	public static readonly string GOOGLE_PLAY_URL_FORMAT = "market://details?id={0}";
	public static readonly string APPSTORE_APP_ID = "YOUR_APPSTORE_APP_ID";
	public static readonly string APPSTORE_URL_FORMAT = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id={0}&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";

	public static string StoreUrl {
		get {
			var url = string.Empty;
			#if UNITY_EDITOR
			url = string.Format(GOOGLE_PLAY_URL_FORMAT, GOOGLE_PLAY_APP_ID);
			#elif UNITY_ANDROID
			url = string.Format(GOOGLE_PLAY_URL_FORMAT, GOOGLE_PLAY_APP_ID);
			#elif UNITY_IPHONE
			url = string.Format(APPSTORE_URL_FORMAT, APPSTORE_APP_ID);
			#endif
			return url;
		}
	}
}
