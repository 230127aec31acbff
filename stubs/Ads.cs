// Stand-ins for the ad services (not their code): each call prints one line naming itself.
using System;
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
    public void showCPInterstatial() { Console.WriteLine("CrossPromotion: showCPInterstatial"); }
    public void showCPIcon() { Console.WriteLine("CrossPromotion: showCPIcon"); }
    public void hideCPIcon() { Console.WriteLine("CrossPromotion: hideCPIcon"); }
}

public class AdsInappManager : MonoBehaviour
{
    public void showInterstitialAd() { Console.WriteLine("AdsInappManager: showInterstitialAd"); }
    public void showMoreApps() { Console.WriteLine("AdsInappManager: showMoreApps"); }
    public void showRateUs() { Console.WriteLine("AdsInappManager: showRateUs"); }
    public void ShowPrivacyPolicy() { Console.WriteLine("AdsInappManager: ShowPrivacyPolicy"); }
}
