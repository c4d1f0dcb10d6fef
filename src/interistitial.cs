/*
 * Loads one interstitial ad in Start and shows it from Update on the first frame where
 * game.anuncio is true, game.activado is false and the ad has loaded. The two statics act as a
 * request flag and a latch: Start and the game-over menu clear both, and Update sets activado.
 * Both request methods attach logging handlers and load with a request from createAdRequest.
 * OnDestroy releases the interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class interistitial: MonoBehaviour{

    public GameObject puntaje;
    BannerView bannerView;
    /// <summary>
    /// Created in Start. Update, ShowInterstitial and OnDestroy all dereference it, so they rely on
    /// Start having run.
    /// </summary>
    InterstitialAd interstitial;

    // Use this for initialization
    void Start()
    {
        // Clearing both flags here resets the show latch each time a scene holding this component
        // starts.
        game.anuncio = false;
        game.activado = false;
        RequestInterstitial();
    }




    // Update is called once per frame
    void Update()
    {
        // Waits until the ad has loaded; activado is set after Show so this runs only once per
        // reset.
        if (game.anuncio == true && game.activado == false && interstitial.IsLoaded())
        {
            interstitial.Show();
            game.activado = true;
        }
    }

    // The interstitial is released with the scene that requested it.
    void OnDestroy()
    {
        interstitial.Destroy();
    }

    /// <summary>
    /// Nothing calls this, so bannerView stays null and ShowBanner or HideBanner would
    /// fail.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;

        bannerView.LoadAd(createAdRequest());



    }

    private void RequestInterstitial()
    {
     

        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Handlers are attached before LoadAd, so they are in place for whatever events the load
        // raises.
        interstitial = new InterstitialAd(adUnitId);
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // A failed load is only logged and nothing requests again, so Update keeps waiting on
        // IsLoaded.
        interstitial.LoadAd(createAdRequest());



    }

    private AdRequest createAdRequest()
    {
        // Builds a fresh request per load with a keyword, targeting hints, a child-directed flag
        // set to false, and one key-value extra.
        return new AdRequest.Builder()
            .AddKeyword("game")
          .SetGender(Gender.Male)
          .SetBirthday(new System.DateTime(1985, 1, 1))
          .TagForChildDirectedTreatment(false)
         
          .AddExtra("color_bg", "9B30FF")
          .Build();
    }

    /// <summary>
    /// Shows the ad only if it has loaded, otherwise just logs. It leaves game.activado unchanged.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    #region Banner callback handlers

    /// <summary>
    /// The banner handlers only log through print, which writes to the Unity console.
    /// </summary>
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {

        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {


        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {

        print("HandleAdOpened event received");
    }



    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {

        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {

        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    /// <summary>
    /// The interstitial handlers only log. Closing the ad changes no game state and loads no
    /// replacement.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {


        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {



        print(
            "HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {



        print("HandleInterstitialOpened event received");
    }



    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {


        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {



        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {



        print("HandleInterstitialLeftApplication event received");
    }


    #endregion
}
