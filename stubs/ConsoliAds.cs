// Stand-in for the ConsoliAds ad service: it shows no ad and only says that it was asked for one.
public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        System.Console.WriteLine("ConsoliAds stand-in: asked for interstitial " + sceneIndex + ", no ad shown");
    }
}
