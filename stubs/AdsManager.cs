// Stand-in for the ad services, which are not rebuilt here: each call shows no ad and prints the
// ad that was asked for. It never sets "Removeads".
using System;
using System.Runtime.CompilerServices;

public class AdsManager {
    public static readonly AdsManager Instance = new AdsManager();

    public void nativeaddLarge() => Show();
    public void nativeaddmedium() => Show();
    public void nativeaddsmall() => Show();
    public void ShowStartappSplash() => Show();
    public void ShowApplovinStartapp() => Show();
    public void ShowInterstitial() => Show();

    static void Show([CallerMemberName] string ad = "") {
        Console.WriteLine("AdsManager " + ad + ": no ad shown");
    }
}
