/*
 * Provides static wrappers around the Heyzap ad SDK. Start initialises it and shows a bottom
 * banner. The other methods show or hide the banner, show an interstitial, or fetch and show a
 * rewarded video, all on the "default" placement.
 */
using UnityEngine;

public class GameAds : MonoBehaviour {

	void Start() 
	{	
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
		mostrarBanner();
	}
	
	public static void mostrarIntersticial()
	{
		HZInterstitialAd.show("default");
	}
	
	public static void mostrarBanner()
	{
		HZBannerAd.show( HZBannerAd.POSITION_BOTTOM );
	}
	
	public static void ocultarBanner()
	{
		HZBannerAd.hide();
	}
	
	public static void cargarVideo()
	{
		HZIncentivizedAd.fetch("default");
	}
	
	public static void mostrarVideo()
	{
		if( HZIncentivizedAd.isAvailable("default") )
		{
			HZIncentivizedAd.show("default");
			// Requests the next video as soon as one is shown.
			cargarVideo();
		}
	}
	
	public static bool videoDisponible()
	{
		return HZIncentivizedAd.isAvailable("default");
	}
}
