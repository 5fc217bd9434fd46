// Stands in for the AdMob ads plug-in: there is no ad service here, so nothing is ever loaded or shown.
public class AdmobAd {
	static AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () => instance;
	public void LoadInterstitialAd (bool isHidden) { }
}
