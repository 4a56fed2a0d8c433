// Plain stand-in of the ad service: prints which ad would show.
using System;

public class AdsManager {
	public static AdsManager instance = new AdsManager();

	public void Iniciar() { Console.WriteLine("Ads: service started"); }
	public void ShowOgury() { Console.WriteLine("Ads: an Ogury ad would show"); }
	public void showMobileCore() { Console.WriteLine("Ads: a MobileCore ad would show"); }
}
