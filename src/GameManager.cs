/*
 * Runs one scene of a throwing match. It sets up the table layout, colours and enemy lineup,
 * either from saved PlayerPrefs progress or, when demo is on, from the inspector fields. It turns
 * horizontal drags into sideways forces that move the player and aim the Frizbi, throws it on
 * release, and counts cube hits from cubeTemas to decide a win or a loss. Progress is kept in the
 * PlayerPrefs keys Level, AnaLevel and Bolum: NewLevelSet advances them and fail rolls them back.
 * Every outcome ends by reloading the scene, and Awake and Start then rebuild everything from
 * those keys. Ad and analytics callbacks are subscribed in Start and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;
using Firebase.Analytics;
using com.adjust.sdk;
using Ixmerel.Common;
using Ixmerel.Common.Interfaces;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake on every scene load, so after a reload it refers to the new GameManager
    /// once that Awake has run.
    /// </summary>
    public static GameManager instance;

    [Space]
    [Header("DEMO MODU AYAR BASLANGIC")]
    public bool demo;
    [Space]
    [Header("Enemy no 0 iken boş kalır //  1 ile 5 arası seçilmelidir")]
    public int Position_Enemy_No_1 = 1; //0 olursa gelmez
    public int Position_Enemy_No_2;
    public int Position_Enemy_No_3;
    [Space]
    [Header("Renk No 1 ile 10 arası seçilmelidir")]
    public int ColorNo = 1; // 1ile 10 arasında seçilmeli  
    [Space]
    [Header("Kale arkasi kupleri // 1 ile 10 arası seçilmelidir")]
    public int KaleKupNo = 1; // deger 1 ile 10 arasında seçilmeli 
    [Space]
    [Header("Boss bolumunde kucuk enemyleri etkileştirir")]
    public bool kucukEnemy;
    [Space]
    [Header("Engelleri etkinleştirir")]
    public bool Engeller;
    [Space]
    [Header("Engel Secimi 0 ile 2 arasında ")]
    public int engelNo;
    [Space]
    [Header("Masanın ortasındaki ucgen sekilleri acar")]
    public bool OrtaUcgen;
    [Space]
    [Header("DEMO MODU AYAR SONU ALTTAKiLER SABiT KALACAK")]

    public GameObject Player;
    /// <summary>
    /// Viewport x of the touch in the first frame of a press, recorded once per press while
    /// firstXcontrol is false.
    /// </summary>
    public float firstX;
    /// <summary>
    /// Scales the per-frame drag distance, in viewport units, into a sideways force. With the
    /// default 50, a drag of 0.02 of the screen width gives a force of 1 on the player and 2 on
    /// lookatpos.
    /// </summary>
    public float swipeSpeed = 50;
    /// <summary>
    /// Viewport coordinates, where 0 to 1 spans the screen width, so swipe force does not depend on
    /// screen resolution.
    /// </summary>
    private Vector2 mousePreviousPos, mouseCurrentPos;
    public Transform Arrow;
    public GameObject lookatpos;
    /// <summary>
    /// Player x is clamped to plus or minus MaxX every input frame; MaxX2X, set in Start as MaxX *
    /// 2, gives the wider clamp for the aim target lookatpos.
    /// </summary>
    public float MaxX;
    private float MaxX2X;
    public GameObject Frizbi;
    /// <summary>
    /// Set true on release and false again in FrizbiTemas. While false, Update keeps the Frizbi
    /// facing lookatpos and shows the extended throwing arm.
    /// </summary>
    public bool FrizbiAtildi;
    /// <summary>
    /// Size of the single AddForce applied along the Frizbi's forward axis at the moment of
    /// release.
    /// </summary>
    public float Guc;
    public Animator PlayerAnim;
    public GameObject solkol, solomuz, uzatma;
    public Transform tasimabone, linerendstartpos;
    /// <summary>
    /// World position of tasimabone captured in Start, and restored whenever kolkontrol(true) puts
    /// the normal arm back.
    /// </summary>
    Vector3 tasimabonestartpos;
    public LineRenderer linerend;
    /// <summary>
    /// While false during a throw, Update renormalises the Frizbi velocity to a magnitude of 5
    /// every frame, so the flight speed stays constant.
    /// </summary>
    public bool frizbydusmanda;
    /// <summary>
    /// When set, lyr ramps down toward 0, and otherwise up toward 1. lyr is written as the weight
    /// of PlayerAnim layer 1 each frame.
    /// </summary>
    bool layersifir;
    float lyr;
    /// <summary>
    /// Layers the release raycast can hit when Update decides whether the throw line meets
    /// something.
    /// </summary>
    public LayerMask layerMask;
    /// <summary>
    /// Result of the last release raycast. hitX is the x of the hit point when something was hit,
    /// or the player's x when nothing was.
    /// </summary>
    public bool Hitvar;
    public float hitX;

    /// <summary>
    /// Counts of cubes hit on each side. cubeTemas compares each against kupsayisi, and reaching it
    /// ends the round.
    /// </summary>
    int enemyint, playerint;
    /// <summary>
    /// Cube count of the active layout, read from its LevelCubecount component when the level is
    /// built.
    /// </summary>
    public int kupsayisi;

    /// <summary>
    /// Cleared by FrizbiTemas. playeratti is set on each throw from Update.
    /// </summary>
    public bool playeratti, enemyatti;

    [Space]
    [Header("Level")]
    public LevelColor[] LevelCLR;
    public Color PlayerTrailColor;
    public Material enemyzeminmat, enemycubemat, enemymat, trailmat;
    /// <summary>
    /// Index into LevelCLR for the current stage; it is loaded from PlayerPrefs or, in demo mode,
    /// from ColorNo.
    /// </summary>
    public int LevelSecimColorNo;
    /// <summary>
    /// Index of the single LevelDesign entry left active; the activation loops start at 1, so
    /// element 0 is never touched by them.
    /// </summary>
    public int LevelDesignNo;
    public TrailRenderer trailrend;
    public GameObject cam;
    float camAktifX;

    /// <summary>
    /// Enemy index 0 is never spawned by the setup code, because a lineup value of 0 marks an empty
    /// slot.
    /// </summary>
    public GameObject[] LevelDesign, Enemy;
    public Transform[] EnemyPos;
    public GameObject patlama, WimIMG, LoseIMG, anamenu, LevelpassedIMG, bossfightIMG;
    public Animator finalanim;
    /// <summary>
    /// Gates drag input and throwing. It is set by the first tap on Bolum 0, or by OyunBaslat when
    /// Start skips the menu.
    /// </summary>
    public bool oyunbasladi;
    public Text LevelText;
    /// <summary>
    /// Cleared when the round ends or the revive panel opens. It stops steering, constant-speed
    /// flight and delayed enemy respawns.
    /// </summary>
    public bool oyunaktif;
    public GameObject camnormal, camTablet;

    /// <summary>
    /// Marks a quick throw. It is set when the Frizbi is released soon after a catch, or by
    /// Frizbihot, and frizbinormal clears it.
    /// </summary>
    public bool hizliatis;
    public Color frizbinormalcolor, frizbihotcolor;
    /// <summary>
    /// Uniform scale applied to frizbimesh by frizbinormal and Frizbihot respectively.
    /// </summary>
    public float normalscaled, hotscaled;
    public MeshRenderer frizbimesh;

    public GameObject altable;
    public GameObject hizeffect;

    /// <summary>
    /// True from a catch in FrizbiTemas until the next release.
    /// </summary>
    public bool frizbiplayda;
    public Animator perfectAnim;

    public GameObject pasifTemsEffect, YeniPatlama;

    /// <summary>
    /// Parallel arrays that CarpilarKontrol walks with one index, so topUIlevelBG and levelTextler
    /// need at least as many entries as carpilar.
    /// </summary>
    public GameObject[] carpilar, levelTextler, topUIlevelBG;
    public Sprite levelUIaktifBG, levelUIpasifBG;
    /// <summary>
    /// Lineup choice from 0 to 12, read from a Karaktersecim key past level 9 and mapped to pos_0,
    /// pos_1 and pos_2 at the end of StartColorControl.
    /// </summary>
    int sec;
    public GameObject kucukBoss;
    public Transform[] KEnemyPos;
    /// <summary>
    /// Set on a Bolum 2 load when small enemies are enabled. It switches spawning and respawning to
    /// kucukBoss at KEnemyPos.
    /// </summary>
    bool kucukbosslaraktif;
    public GameObject[] Engel;
    public GameObject masaeklenti;
    public GameObject[] Props;
    public GameObject[] zeminsekil;
    public GameObject zeminsekilboss;
    public Material patlamamat;
    public ParticleSystem confeti;
    public Sprite[] mutluEmoji, uzgunEmoji;
    public Image emojiAlani;
    public Color playerZeminColor;
    public Material playerzeminmat, tuglaMat;
    /// <summary>
    /// Quick-throw window in seconds. It counts down only while temasOk is true, so a release
    /// counts as quick only while it is still above 0.
    /// </summary>
    float zamanSay;
    /// <summary>
    /// Set by the win path and cleared by fail. The interstitial callbacks read it to pick success
    /// or fail event names.
    /// </summary>
    bool temasOk, endgamestatus;
    public GameObject nothanksBTN;

    /// <summary>
    /// Z positions for both cameras. Update lerps them toward cameraaktifZ, so starting at CamFakeZ
    /// produces a camera move to CamNormalZ.
    /// </summary>
    public float CamFakeZ, CamNormalZ, cameraaktifZ;

    public GameObject ReviveCanvas;
    public Text revivecounttext;

    bool reviveaktif;
    /// <summary>
    /// Seconds left on the revive offer. It starts at 10, and Update counts it down while
    /// reviveaktif is true.
    /// </summary>
    float reviveicinsay;


    public Image timer;
    private float privateTimer;

    /// <summary>
    /// Set only by HandleOnAdaptorReady for the firebase adaptor; Start reads it to choose between
    /// logging level_start now or one second later.
    /// </summary>
    public static bool firebaseReady;

    /// <summary>
    /// Marks that the current press has taken its first sample, so mousePreviousPos is seeded once
    /// per press and the first frame adds no force.
    /// </summary>
    bool firstXcontrol;
    /// <summary>
    /// Set by the rewarded-ad callback. ReviveCheck reads it after the ad is dismissed to choose
    /// between reviving and failing.
    /// </summary>
    bool rewardOk;

    public GameObject testgameObj;

    /// <summary>
    /// Enemies spawned this load, each tagged with its slot in transformposno. On every release
    /// Update calls ManuelPos on one entry picked at random.
    /// </summary>
    public List<enemy> enemylist = new List<enemy>();

    void Awake()
    {
        // Later scripts reach this object through the static field, so it must be set before any
        // Start runs.
        instance = this;
        ReviveCanvas.SetActive(false);
        nothanksBTN.SetActive(false);

        // The phone camera is the default, and camTablet stays off.
        camnormal.SetActive(true);
        camTablet.SetActive(false);
        if (Camera.main == null)
        {
            camnormal.SetActive(true);
            camTablet.SetActive(false);
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so ilk equal to 0 marks a first run and
        // seeds the progress keys: Level 1, AnaLevel 1 and one enemy in slot 0.
        if (PlayerPrefs.GetInt("ilk") == 0)
        {
            PlayerPrefs.SetInt("ilk", 1);
            PlayerPrefs.SetInt("LevelSecimColorNo", 0);
            PlayerPrefs.SetInt("LevelDesignNo", 1);
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetInt("AnaLevel", 1);

            PlayerPrefs.SetInt("pos_0", 2);
            PlayerPrefs.SetInt("pos_1", 0);
            PlayerPrefs.SetInt("pos_2", 0);
        }
        // Keeps the level label from reading LEVEL 0 if AnaLevel was never written.
        if (PlayerPrefs.GetInt("AnaLevel") == 0)
        {
            PlayerPrefs.SetInt("AnaLevel", 1);
        }

        // Many Update steps are fixed per-frame amounts, such as the 0.03 camera lerp, the
        // 1-degree table spin and the 0.15 layer ramp, so their real speed follows this frame
        // rate.
        Application.targetFrameRate = 60;
        // Level building has to happen here, before Start, because Start and Update read
        // LevelSecimColorNo, kupsayisi and enemylist.
        if (!demo)
        {
            //Level Başlangıç tanım ve Colça rdizaynı düzenle
            StartColorControl();
        }
        else
        {
            DemoYukle();
        }

    }

    void OnApplicationPause(bool pauseStatus)
    {
    }

    /// <summary>
    /// Every reload creates a new GameManager that subscribes again in Start. Unsubscribing here
    /// keeps ad and adaptor-ready callbacks from reaching an instance that has been destroyed.
    /// </summary>
    private void OnDestroy()
	{
        IxmerelGameManager.Instance.AnalyticsManager.UnsubscribeOnAdaptorReady(HandleOnAdaptorReady);

        IxmerelGameManager.Instance.AdManager.UnsubscribeInterstitialAdImpression(HandleOnInterstitialAdImpression);
        IxmerelGameManager.Instance.AdManager.UnsubscribeInterstitialAdDismissed(HandleOnInterstitialAdDismissed);
        IxmerelGameManager.Instance.AdManager.UnsubscribeInterstitialAdClicked(HandleOnInterstitialAdClicked);

        IxmerelGameManager.Instance.AdManager.UnsubscribeBannerAdClicked(HandleOnBannerAdClicked);

        IxmerelGameManager.Instance.AdManager.UnsubscribeRewardedAdImpression(HandleOnRewardedAdImpression);
        IxmerelGameManager.Instance.AdManager.UnsubscribeRewardedAdDismissed(HandleOnRewardedAdDismissed);
        IxmerelGameManager.Instance.AdManager.UnsubscribeRewardedAdClicked(HandleOnRewardedAdClicked);
        IxmerelGameManager.Instance.AdManager.UnsubscribeRewardedAdRewarded(HandleOnRewardedAdRewarded);

    }

    void Start()
    {
        // firebaseReady is static, so its value carries across scene reloads.
        IxmerelGameManager.Instance.AnalyticsManager.SubscribeOnAdaptorReady(HandleOnAdaptorReady);

        // Each subscription has a matching unsubscribe in OnDestroy; adding a handler here without
        // the matching removal would leave a callback on a destroyed instance after a reload.
        IxmerelGameManager.Instance.AdManager.SubscribeInterstitialAdImpression(HandleOnInterstitialAdImpression);
        IxmerelGameManager.Instance.AdManager.SubscribeInterstitialAdDismissed(HandleOnInterstitialAdDismissed);
        IxmerelGameManager.Instance.AdManager.SubscribeInterstitialAdClicked(HandleOnInterstitialAdClicked);

        IxmerelGameManager.Instance.AdManager.SubscribeBannerAdClicked(HandleOnBannerAdClicked);

        IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdImpression(HandleOnRewardedAdImpression);
        IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdDismissed(HandleOnRewardedAdDismissed);
        IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdClicked(HandleOnRewardedAdClicked);
        IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdRewarded(HandleOnRewardedAdRewarded);

        GameAnalytics.Initialize();
        emojiAlani.gameObject.SetActive(false);
        // zamanSay begins at 0 and only goes down from here, so the first throw of a load is never
        // a quick throw.
        temasOk = true;
        // Marks the top progress bar according to the saved Bolum before anything else is shown.
        CarpilarKontrol();
        oyunaktif = true;
        hizeffect.GetComponent<ParticleSystem>().Stop();
        LevelText.text = "LEVEL " + PlayerPrefs.GetInt("AnaLevel");
        anamenu.SetActive(true);
        Arrow.transform.localEulerAngles = Vector3.zero;
        // The aim target may swing twice as far sideways as the player.
        MaxX2X = MaxX * 2;

        // The aim target starts 0.462 in front of the player. FrizbiTemas uses the same offset, so
        // every aim begins straight ahead.
        lookatpos.transform.position = new Vector3(Player.transform.position.x, lookatpos.transform.position.y, Player.transform.position.z + 0.462f);
        // The Frizbi starts 0.5 behind the player, level with it in x.
        Frizbi.transform.position = new Vector3(Player.transform.position.x, Frizbi.transform.position.y, Player.transform.position.z - 0.5f);



        tasimabonestartpos = tasimabone.transform.position;


        // A Bolum above 0 means the player is mid-level, on stage 1 or 2, and a revive returns to
        // the stage it left, so the main menu is skipped.
        if (PlayerPrefs.GetInt("Bolum") > 0 || PlayerPrefs.GetInt("Continue") == 1)
        {
            // Continue is set only by Revive. It is consumed here, and the stage then starts at
            // once, with the camera already at normal distance.
            if (PlayerPrefs.GetInt("Continue") == 1)
            {
                PlayerPrefs.SetInt("Continue", 0);
                camnormal.transform.position = new Vector3(camnormal.transform.position.x, camnormal.transform.position.y, CamNormalZ);

                camTablet.transform.position = new Vector3(camTablet.transform.position.x, camTablet.transform.position.y, CamNormalZ);


                OyunBaslat();
            }
            else
            {
                // Placing the cameras at CamFakeZ makes Update glide them to CamNormalZ, and play
                // starts after 2.4 seconds.
                camnormal.transform.position = new Vector3(camnormal.transform.position.x, camnormal.transform.position.y, CamFakeZ);

                camTablet.transform.position = new Vector3(camTablet.transform.position.x, camTablet.transform.position.y, CamFakeZ);
                Invoke("OyunBaslat", 2.4f);
            }
            anamenu.SetActive(false);
        }
        else
        {
            // Fresh start at Bolum 0: the main menu stays up, and the first tap in Update starts
            // play.
            camnormal.transform.position = new Vector3(camnormal.transform.position.x, camnormal.transform.position.y, CamNormalZ);
            camTablet.transform.position = new Vector3(camTablet.transform.position.x, camTablet.transform.position.y, CamNormalZ);
        }

        // Target z for the camera lerp in Update on every path, including the CamFakeZ path above.
        cameraaktifZ = CamNormalZ;
        // Progression events carry Level as the first field and Bolum as the second; the values
        // are read before any change this round.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, PlayerPrefs.GetInt("Level").ToString(), PlayerPrefs.GetInt("Bolum").ToString(), "LevelStart");

        // If the analytics adaptor has not reported ready yet, level_start is retried once after
        // one second. LevelStartEvent does not check readiness again.
        if(firebaseReady){
            FirebaseAnalytics.LogEvent("standart", "level_start", PlayerPrefs.GetInt("Level"));
        }else{
            Invoke("LevelStartEvent", 1f);
        }
    }


    /// <summary>
    /// Only the adaptor named firebase updates the flag; reports from other adaptors are ignored.
    /// </summary>
    void HandleOnAdaptorReady(string adaptor, bool success)
	{
        if(adaptor == "firebase"){
            firebaseReady = success;
            Debug.Log("[FIREBASE] HandleOnFirebaseReady: " + success);
        }
	}

    void HandleOnRewardedAdRewarded(string context)
	{
        rewardOk = true;
	}
	
	/// <summary>
	/// Logs a rewarded-ad click to the three analytics services.
	/// </summary>
	void HandleOnRewardedAdClicked(string context)
	{
       FirebaseAnalytics.LogEvent("ad_rewarded_fail_click");
        GameAnalytics.NewDesignEvent ("Ad:Rewarded:Fail:Click");
        Adjust.trackEvent(new AdjustEvent("159hym"));
	}
	
    /// <summary>
    /// Runs shortly after a rewarded ad is dismissed. Without a reward the round is lost through
    /// fail; with a reward, RewardedIzlendi reloads the same stage.
    /// </summary>
    void ReviveCheck(){
        if(!rewardOk){
            fail();
        }else{
            RewardedIzlendi();
        }
    }
	/// <summary>
	/// The 0.3-second delay gives a rewarded callback that arrives after the dismiss time the
	/// chance to set rewardOk before ReviveCheck reads it.
	/// </summary>
	void HandleOnRewardedAdDismissed(string context)
	{
        FirebaseAnalytics.LogEvent("ad_rewarded_fail_dismiss");
        GameAnalytics.NewDesignEvent ("Ad:Rewarded:Fail:Dismiss");
        Invoke("ReviveCheck", .3f);
	}
	
	/// <summary>
	/// Logs a rewarded-ad impression to Firebase, GameAnalytics and Adjust.
	/// </summary>
	void HandleOnRewardedAdImpression(string context)
	{
        FirebaseAnalytics.LogEvent("ad_rewarded_fail_impression");
        GameAnalytics.NewDesignEvent ("Ad:Rewarded:Fail:Impression");
        Adjust.trackEvent(new AdjustEvent("e9t6c6"));
	}

	/// <summary>
	/// Logs a banner click to Firebase and GameAnalytics.
	/// </summary>
	void HandleOnBannerAdClicked(bool success)
	{
        FirebaseAnalytics.LogEvent("ad_banner_view_click");
        GameAnalytics.NewDesignEvent ("Ad:Banner:View:Click");
	}

	/// <summary>
	/// endgamestatus decides whether the click is logged under success or fail names; the Adjust
	/// event is sent either way.
	/// </summary>
	void HandleOnInterstitialAdClicked(bool success)
	{
        Adjust.trackEvent(new AdjustEvent("159hym"));
        if(endgamestatus) {
            FirebaseAnalytics.LogEvent("ad_interstitial_success_click");
            GameAnalytics.NewDesignEvent ("Ad:Interstitial:Success:Click");
        }else{
            FirebaseAnalytics.LogEvent("ad_interstitial_fail_click");
            GameAnalytics.NewDesignEvent ("Ad:Interstitial:Fail:Click");
        }
	}

	/// <summary>
	/// When an interstitial is shown, the scene reload happens here, 0.3 seconds after the ad
	/// closes, and not through the timed refresh.
	/// </summary>
	void HandleOnInterstitialAdDismissed(bool success)
	{
        Invoke("refresh", .3f);
        if(endgamestatus) {
            FirebaseAnalytics.LogEvent("ad_interstitial_success_dismiss");
            GameAnalytics.NewDesignEvent ("Ad:Interstitial:Success:Dismiss");
        }else{
            FirebaseAnalytics.LogEvent("ad_interstitial_fail_dismiss");
            GameAnalytics.NewDesignEvent ("Ad:Interstitial:Fail:Dismiss");
        }
	}

    /// <summary>
    /// Delayed level_start, used when Start found the analytics adaptor not yet ready.
    /// </summary>
    void LevelStartEvent(){
        FirebaseAnalytics.LogEvent("standart", "level_start", PlayerPrefs.GetInt("Level"));
    }

	/// <summary>
	/// Same success-or-fail split as the click handler, applied to the impression event.
	/// </summary>
	void HandleOnInterstitialAdImpression(bool success)
	{
        Adjust.trackEvent(new AdjustEvent("e9t6c6"));
        if(endgamestatus) {
            FirebaseAnalytics.LogEvent("ad_interstitial_success_impression");
            GameAnalytics.NewDesignEvent ("Ad:Interstitial:Success:Impression");
        }else{
            FirebaseAnalytics.LogEvent("ad_interstitial_fail_impression");
            GameAnalytics.NewDesignEvent ("Ad:Interstitial:Fail:Impression");
        }
	}

    void TemasOk()
    {

        temasOk = true;
    }
    /// <summary>
    /// Marks the first Bolum slots as done. With Bolum 2, carpilar 0 and 1 show with the active
    /// background and hidden labels, and every later slot shows its label on the inactive
    /// background.
    /// </summary>
    void CarpilarKontrol()
    {
        for (int a = 0; a < carpilar.Length; a++)
        {
            if (a < PlayerPrefs.GetInt("Bolum"))
            {
                carpilar[a].SetActive(true);
                topUIlevelBG[a].GetComponent<Image>().sprite = levelUIaktifBG;
                levelTextler[a].SetActive(false);
            }
            else
            {
                carpilar[a].SetActive(false);
                topUIlevelBG[a].GetComponent<Image>().sprite = levelUIpasifBG;
                levelTextler[a].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Advances after a win. Bolum goes up by one, and at 3 it wraps to 0, starting a new AnaLevel
    /// with the next Props and ZeminSekil. Level rises on every win, so Level stays equal to 3 *
    /// (AnaLevel - 1) + Bolum + 1. Example: Level 6 with Bolum 2 becomes Level 7 with Bolum 0 and
    /// AnaLevel 3.
    /// </summary>
    void NewLevelSet()
    {
        PlayerPrefs.SetInt("Bolum", PlayerPrefs.GetInt("Bolum") + 1);
        // Runs before the wrap, so a value of 3 briefly marks every slot.
        CarpilarKontrol();

        if (PlayerPrefs.GetInt("Bolum") == 3)
        {
            // Clearing haritaset makes StartColorControl roll a fresh set of three stage layouts
            // for the next AnaLevel.
            PlayerPrefs.SetInt("haritaset", 0);
            PlayerPrefs.SetInt("Bolum", 0);
            PlayerPrefs.SetInt("Karakterset", 0);
            PlayerPrefs.SetInt("AnaLevel", PlayerPrefs.GetInt("AnaLevel") + 1);
            // Props and ZeminSekil cycle through their arrays: with 4 props, index 3 becomes 4 and
            // wraps back to 0.
            PlayerPrefs.SetInt("Props", PlayerPrefs.GetInt("Props") + 1);
            if (PlayerPrefs.GetInt("Props") >= Props.Length)
            {
                PlayerPrefs.SetInt("Props", 0);
            }

            PlayerPrefs.SetInt("ZeminSekil", PlayerPrefs.GetInt("ZeminSekil") + 1);
            if (PlayerPrefs.GetInt("ZeminSekil") >= zeminsekil.Length)
            {
                PlayerPrefs.SetInt("ZeminSekil", 0);
            }
        }

        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
    }

    /// <summary>
    /// Demo counterpart of StartColorControl. It takes layout, colour, obstacle and lineup from the
    /// inspector fields, so demo results never depend on saved lineup keys, though Bolum is still
    /// read.
    /// </summary>
    void DemoYukle()
    {
        LevelDesignNo = KaleKupNo;
        LevelSecimColorNo = ColorNo;
        for (int a = 1; a < LevelDesign.Length; a++)
        {
            if (a == LevelDesignNo)
            {

                LevelDesign[a].SetActive(true);
                kupsayisi = LevelDesign[a].GetComponent<LevelCubecount>().cubecount;

            }
            else
            {

                LevelDesign[a].SetActive(false);
            }
        }
        // These are shared material assets, so each assignment recolours every renderer that uses
        // them.
        trailmat.color = PlayerTrailColor;
        enemyzeminmat.color = LevelCLR[LevelSecimColorNo].enemyPlaneColor;
        enemycubemat.color = LevelCLR[LevelSecimColorNo].CubeColor;
        enemymat.color = LevelCLR[LevelSecimColorNo].Enemycolor;

        int rand = UnityEngine.Random.Range(0, Engel.Length);

        //Engeller 
        if (Engeller)
        {
            Engel[engelNo].SetActive(true);
        }
        else
        {
            Engel[engelNo].SetActive(false);
        }

        //OrtaUCgen    
        if (OrtaUcgen)
        {
            masaeklenti.SetActive(true);
        }
        else
        {
            masaeklenti.SetActive(false);
        }
        // Small enemies replace the lineup only on the Bolum 2 stage, and they remove the obstacle
        // and table add-on there.
        if (PlayerPrefs.GetInt("Bolum") == 2)
        {
            if (kucukEnemy)
            {
                kucukbosslaraktif = true;
                Engel[engelNo].SetActive(false);
                masaeklenti.SetActive(false);
            }

        }
        // The list is rebuilt from scratch on each load, so it only holds enemies spawned by this
        // instance.
        enemylist.Clear();
        if (!kucukbosslaraktif)
        {
            // A slot value above 0 is an index into Enemy. The prefab's own rotation is kept, and
            // transformposno records the slot so a respawn returns to it.
            if (Position_Enemy_No_1 > 0)
            {
                GameObject a = Instantiate(Enemy[Position_Enemy_No_1], EnemyPos[0].position, Enemy[Position_Enemy_No_1].transform.rotation);
                a.GetComponent<enemy>().transformposno = 0;
                enemylist.Add(a.GetComponent<enemy>());
            }
            if (Position_Enemy_No_2 > 0)
            {
                GameObject a = Instantiate(Enemy[Position_Enemy_No_2], EnemyPos[1].position, Enemy[Position_Enemy_No_2].transform.rotation);
                a.GetComponent<enemy>().transformposno = 1;
                enemylist.Add(a.GetComponent<enemy>());
            }
            if (Position_Enemy_No_3 > 0)
            {
                GameObject a = Instantiate(Enemy[Position_Enemy_No_3], EnemyPos[2].position, Enemy[Position_Enemy_No_3].transform.rotation);
                a.GetComponent<enemy>().transformposno = 2;
                enemylist.Add(a.GetComponent<enemy>());
            }
        }
        else
        {
            // One kucukBoss for each KEnemyPos entry, tagged with its index for
            // Yenidenkarakterekle.
            for (int a = 0; a < KEnemyPos.Length; a++)
            {
                GameObject b = Instantiate(kucukBoss, KEnemyPos[a].position, kucukBoss.transform.rotation);
                b.GetComponent<enemy>().transformposno = a;
                enemylist.Add(b.GetComponent<enemy>());
            }
        }
    }

    /// <summary>
    /// Chooses the stage layout from saved progress. Levels up to 9 use the Level number as both
    /// design and colour index, with fixed lineups for levels 1 to 8. Later levels draw three stage
    /// setups once per AnaLevel, then apply the one for the current Bolum. Afterwards the chosen
    /// layout, colours, props, floor and enemies are activated or spawned.
    /// </summary>
    void StartColorControl()
    {
        // Because Level equals 3 * (AnaLevel - 1) + Bolum + 1, levels 3, 6 and 9 are always Bolum
        // 2 stages. For example, Level 6 puts two Enemy[2] in slots 0 and 1.
        if (PlayerPrefs.GetInt("Level") <= 9)
        {
            PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Level"));
            PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("Level"));
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);

            }
            else if (PlayerPrefs.GetInt("Level") == 2)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (PlayerPrefs.GetInt("Level") == 3)
            {
                PlayerPrefs.SetInt("pos_0", 2);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (PlayerPrefs.GetInt("Level") == 4)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (PlayerPrefs.GetInt("Level") == 5)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (PlayerPrefs.GetInt("Level") == 6)
            {
                PlayerPrefs.SetInt("pos_0", 2);
                PlayerPrefs.SetInt("pos_1", 2);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (PlayerPrefs.GetInt("Level") == 7)
            {
                PlayerPrefs.SetInt("pos_0", 3);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (PlayerPrefs.GetInt("Level") == 8)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 1);
                PlayerPrefs.SetInt("pos_2", 0);
                PlayerPrefs.SetInt("Engelle_1", 1);
            }

        }
        else
        {
            // haritaset is 0 on the first load of each AnaLevel past level 9, so the random rolls
            // happen once and later stages and reloads reuse the stored keys.
            if (PlayerPrefs.GetInt("haritaset") == 0)
            {
                PlayerPrefs.SetInt("haritaset", 1);


                // Random.Range with integers excludes the upper bound, so designs and colours fall
                // between 1 and LevelDesign.Length - 1 and index 0 is never picked.
                PlayerPrefs.SetInt("Bolum_Design_0", UnityEngine.Random.Range(1, LevelDesign.Length));
                PlayerPrefs.SetInt("Bolum_Design_1", UnityEngine.Random.Range(1, LevelDesign.Length));
                PlayerPrefs.SetInt("Bolum_Design_2", UnityEngine.Random.Range(1, LevelDesign.Length));

                PlayerPrefs.SetInt("BolumColor_0", UnityEngine.Random.Range(1, LevelDesign.Length));
                PlayerPrefs.SetInt("BolumColor_1", UnityEngine.Random.Range(1, LevelDesign.Length));
                PlayerPrefs.SetInt("BolumColor_2", UnityEngine.Random.Range(1, LevelDesign.Length));

                // Values from 0 to 12 match the sec cases below: 0 to 11 explicitly, with 12
                // handled by the final else.
                PlayerPrefs.SetInt("Karaktersecim_0", UnityEngine.Random.Range(0, 13));
                PlayerPrefs.SetInt("Karaktersecim_1", UnityEngine.Random.Range(0, 13));
                PlayerPrefs.SetInt("Karaktersecim_2", UnityEngine.Random.Range(0, 13));

                // Engel  
                if (UnityEngine.Random.Range(0, 10) < 3)
                {
                    PlayerPrefs.SetInt("Engelle_0", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Engelle_0", 0);
                }
                if (UnityEngine.Random.Range(0, 10) < 3)
                {
                    PlayerPrefs.SetInt("Engelle_1", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Engelle_1", 0);
                }

                if (UnityEngine.Random.Range(0, 10) < 3)
                {
                    PlayerPrefs.SetInt("Engelle_2", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Engelle_2", 0);
                }

                //Eklenti
                if (PlayerPrefs.GetInt("Engelle_0") == 0)
                {
                    if (UnityEngine.Random.Range(0, 10) < 3)
                    {
                        PlayerPrefs.SetInt("Eklenti_0", 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Eklenti_0", 0);
                    }

                }
                else
                {
                    PlayerPrefs.SetInt("Eklenti_0", 0);
                }


                if (PlayerPrefs.GetInt("Engelle_1") == 0)
                {
                    if (UnityEngine.Random.Range(0, 10) < 3)
                    {
                        PlayerPrefs.SetInt("Eklenti_1", 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Eklenti_1", 0);
                    }

                }
                else
                {
                    PlayerPrefs.SetInt("Eklenti_1", 0);
                }

                if (PlayerPrefs.GetInt("Engelle_2") == 0)
                {
                    if (UnityEngine.Random.Range(0, 10) < 3)
                    {
                        PlayerPrefs.SetInt("Eklenti_2", 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Eklenti_2", 0);
                    }

                }
                else
                {
                    PlayerPrefs.SetInt("Eklenti_2", 0);
                }

                //KBOSS
                if (UnityEngine.Random.Range(0, 10) < 3)
                {
                    PlayerPrefs.SetInt("Kboss", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Kboss", 0);
                }

                // Applies the stored picks of the current stage. Engel gets a fresh random index
                // on each load, and only that entry is switched.
                if (PlayerPrefs.GetInt("Bolum") == 0)
                {
                    PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Bolum_Design_0"));
                    PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("BolumColor_0"));
                    sec = PlayerPrefs.GetInt("Karaktersecim_0");
                    int rand = UnityEngine.Random.Range(0, Engel.Length);
                    if (PlayerPrefs.GetInt("Engelle_0") == 1)
                    {
                        Engel[rand].SetActive(true);
                    }
                    else
                    {
                        Engel[rand].SetActive(false);
                    }
                    // Masa eklenti
                    if (PlayerPrefs.GetInt("Eklenti_0") == 1)
                    {
                        masaeklenti.SetActive(true);
                    }
                    else
                    {
                        masaeklenti.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("Bolum") == 1)
                {
                    PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Bolum_Design_1"));
                    PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("BolumColor_1"));
                    sec = PlayerPrefs.GetInt("Karaktersecim_1");
                    int rand = UnityEngine.Random.Range(0, Engel.Length);
                    if (PlayerPrefs.GetInt("Engelle_1") == 1)
                    {
                        Engel[rand].SetActive(true);
                    }
                    else
                    {
                        Engel[rand].SetActive(false);
                    }
                    // Masa eklenti
                    if (PlayerPrefs.GetInt("Eklenti_1") == 1)
                    {
                        masaeklenti.SetActive(true);
                    }
                    else
                    {
                        masaeklenti.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("Bolum") == 2)
                {
                    PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Bolum_Design_2"));
                    PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("BolumColor_2"));
                    sec = PlayerPrefs.GetInt("Karaktersecim_2");
                    int rand = UnityEngine.Random.Range(0, Engel.Length);
                    if (PlayerPrefs.GetInt("Engelle_2") == 1)
                    {
                        Engel[rand].SetActive(true);
                    }
                    else
                    {
                        Engel[rand].SetActive(false);
                    }
                    // Masa eklenti
                    if (PlayerPrefs.GetInt("Eklenti_2") == 1)
                    {
                        masaeklenti.SetActive(true);
                    }
                    else
                    {
                        masaeklenti.SetActive(false);
                    }
                }
                print("LevelDesing NO setlendi " + PlayerPrefs.GetInt("LevelDesignNo"));
            }
            else
            {
                // On later stages of the same AnaLevel, the stored Bolum_Design, BolumColor and
                // Karaktersecim keys are read back instead of rolled again.
                PlayerPrefs.SetInt("pos_0", PlayerPrefs.GetInt("pos_0_data"));
                PlayerPrefs.SetInt("pos_1", PlayerPrefs.GetInt("pos_1_data"));
                PlayerPrefs.SetInt("pos_2", PlayerPrefs.GetInt("pos_2_data"));

                if (PlayerPrefs.GetInt("Bolum") == 0)
                {
                    PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Bolum_Design_0"));
                    PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("BolumColor_0"));
                    sec = PlayerPrefs.GetInt("Karaktersecim_0");
                    int rand = UnityEngine.Random.Range(0, Engel.Length);
                    if (PlayerPrefs.GetInt("Engelle_0") == 1)
                    {
                        Engel[rand].SetActive(true);
                    }
                    else
                    {
                        Engel[rand].SetActive(false);
                    }
                    // Masa eklenti
                    if (PlayerPrefs.GetInt("Eklenti_0") == 1)
                    {
                        masaeklenti.SetActive(true);
                    }
                    else
                    {
                        masaeklenti.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("Bolum") == 1)
                {
                    PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Bolum_Design_1"));
                    PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("BolumColor_1"));
                    sec = PlayerPrefs.GetInt("Karaktersecim_1");
                    int rand = UnityEngine.Random.Range(0, Engel.Length);
                    if (PlayerPrefs.GetInt("Engelle_1") == 1)
                    {
                        Engel[rand].SetActive(true);
                    }
                    else
                    {
                        Engel[rand].SetActive(false);
                    }
                    // Masa eklenti
                    if (PlayerPrefs.GetInt("Eklenti_1") == 1)
                    {
                        masaeklenti.SetActive(true);
                    }
                    else
                    {
                        masaeklenti.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("Bolum") == 2)
                {
                    PlayerPrefs.SetInt("LevelDesignNo", PlayerPrefs.GetInt("Bolum_Design_2"));
                    PlayerPrefs.SetInt("LevelSecimColorNo", PlayerPrefs.GetInt("BolumColor_2"));
                    sec = PlayerPrefs.GetInt("Karaktersecim_2");
                    int rand = UnityEngine.Random.Range(0, Engel.Length);
                    if (PlayerPrefs.GetInt("Engelle_2") == 1)
                    {
                        Engel[rand].SetActive(true);
                    }
                    else
                    {
                        Engel[rand].SetActive(false);
                    }
                    // Masa eklenti
                    if (PlayerPrefs.GetInt("Eklenti_2") == 1)
                    {
                        masaeklenti.SetActive(true);
                    }
                    else
                    {
                        masaeklenti.SetActive(false);
                    }
                }



                print("LevelDesing NO cekti " + PlayerPrefs.GetInt("LevelDesignNo"));
            }


            // Turns sec into a lineup. Each value is an Enemy index for that slot, and 0 leaves
            // the slot empty. For example, sec 5 spawns Enemy[4], Enemy[2] and Enemy[1] in slots
            // 0, 1 and 2.
            if (sec == 0)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 5);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (sec == 1)
            {
                PlayerPrefs.SetInt("pos_0", 2);
                PlayerPrefs.SetInt("pos_1", 1);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (sec == 2)
            {
                PlayerPrefs.SetInt("pos_0", 5);
                PlayerPrefs.SetInt("pos_1", 2);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (sec == 3)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 1);
                PlayerPrefs.SetInt("pos_2", 1);
            }
            else if (sec == 4)
            {
                PlayerPrefs.SetInt("pos_0", 2);
                PlayerPrefs.SetInt("pos_1", 1);
                PlayerPrefs.SetInt("pos_2", 1);
            }
            else if (sec == 5)
            {
                PlayerPrefs.SetInt("pos_0", 4);
                PlayerPrefs.SetInt("pos_1", 2);
                PlayerPrefs.SetInt("pos_2", 1);
            }
            else if (sec == 6)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 5);
                PlayerPrefs.SetInt("pos_2", 2);
            }
            else if (sec == 7)
            {
                PlayerPrefs.SetInt("pos_0", 2);
                PlayerPrefs.SetInt("pos_1", 3);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (sec == 8)
            {
                PlayerPrefs.SetInt("pos_0", 3);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 0);
            }
            else if (sec == 9)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 1);
            }
            else if (sec == 10)
            {
                PlayerPrefs.SetInt("pos_0", 1);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 4);
            }
            else if (sec == 11)
            {
                PlayerPrefs.SetInt("pos_0", 2);
                PlayerPrefs.SetInt("pos_1", 0);
                PlayerPrefs.SetInt("pos_2", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pos_0", 0);
                PlayerPrefs.SetInt("pos_1", 5);
                PlayerPrefs.SetInt("pos_2", 1);
            }
        }

        // The chosen indices are copied into fields for later colour restores in
        // enemyzeminColorStandart and TrailColorSet.
        LevelDesignNo = PlayerPrefs.GetInt("LevelDesignNo");
        LevelSecimColorNo = PlayerPrefs.GetInt("LevelSecimColorNo");

        for (int a = 1; a < LevelDesign.Length; a++)
        {
            if (a == LevelDesignNo)
            {

                LevelDesign[a].SetActive(true);
                kupsayisi = LevelDesign[a].GetComponent<LevelCubecount>().cubecount;

            }
            else
            {

                LevelDesign[a].SetActive(false);
            }
        }
        trailmat.color = PlayerTrailColor;

        enemyzeminmat.color = LevelCLR[LevelSecimColorNo].enemyPlaneColor;
        enemycubemat.color = LevelCLR[LevelSecimColorNo].CubeColor;
        enemymat.color = LevelCLR[LevelSecimColorNo].Enemycolor;

        //KBOSS
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("Kboss", 1);
        }
        // Only the Props entry matching the saved Props index stays active.
        for (int a = 0; a < Props.Length; a++)
        {
            if (a == PlayerPrefs.GetInt("Props"))
            {
                Props[a].SetActive(true);
            }
            else
            {
                Props[a].SetActive(false);
            }
        }
        // The boss stage swaps the rotating floor shape for the boss floor. If small enemies are
        // on, it also hides the obstacles and the table add-on.
        if (PlayerPrefs.GetInt("Bolum") == 2)
        {
            if (PlayerPrefs.GetInt("Kboss") == 1)
            {
                kucukbosslaraktif = true;
                for (int a = 0; a < Engel.Length; a++)
                {
                    Engel[a].SetActive(false);
                }
                masaeklenti.SetActive(false);
            }
            for (int a = 0; a < zeminsekil.Length; a++)
            {
                zeminsekil[a].SetActive(false);
            }
            zeminsekilboss.SetActive(true);
        }
        else
        {
            zeminsekilboss.SetActive(false);
            for (int a = 0; a < zeminsekil.Length; a++)
            {
                if (a == PlayerPrefs.GetInt("ZeminSekil"))
                {
                    zeminsekil[a].SetActive(true);
                }
                else
                {
                    zeminsekil[a].SetActive(false);
                }
            }

        }
        // Same spawning as DemoYukle, but slot contents come from the pos_0, pos_1 and pos_2 keys
        // just written.
        enemylist.Clear();
        if (!kucukbosslaraktif)
        {
            if (PlayerPrefs.GetInt("pos_0") > 0)
            {
                GameObject a = Instantiate(Enemy[PlayerPrefs.GetInt("pos_0")], EnemyPos[0].position, Enemy[PlayerPrefs.GetInt("pos_0")].transform.rotation);
                a.GetComponent<enemy>().transformposno = 0;
                enemylist.Add(a.GetComponent<enemy>());
            }
            if (PlayerPrefs.GetInt("pos_1") > 0)
            {
                GameObject a = Instantiate(Enemy[PlayerPrefs.GetInt("pos_1")], EnemyPos[1].position, Enemy[PlayerPrefs.GetInt("pos_1")].transform.rotation);
                a.GetComponent<enemy>().transformposno = 1;
                enemylist.Add(a.GetComponent<enemy>());
            }
            if (PlayerPrefs.GetInt("pos_2") > 0)
            {
                GameObject a = Instantiate(Enemy[PlayerPrefs.GetInt("pos_2")], EnemyPos[2].position, Enemy[PlayerPrefs.GetInt("pos_2")].transform.rotation);
                a.GetComponent<enemy>().transformposno = 2;
                enemylist.Add(a.GetComponent<enemy>());
            }
        }
        else
        {
            for (int a = 0; a < KEnemyPos.Length; a++)
            {
                GameObject b = Instantiate(kucukBoss, KEnemyPos[a].position, kucukBoss.transform.rotation);
                b.GetComponent<enemy>().transformposno = a;
                enemylist.Add(b.GetComponent<enemy>());
            }
        }

    }
    public void PlayButton()
    {
    }

    /// <summary>
    /// Flashes the enemy floor white for 0.06 seconds. Cancelling the pending restore first means
    /// rapid hits keep it white until 0.06 seconds after the last one.
    /// </summary>
    void enemyzeminColorWhite()
    {
        CancelInvoke("enemyzeminColorStandart");
        enemyzeminmat.color = UnityEngine.Color.white;
        print("yanson");
        Invoke("enemyzeminColorStandart", 0.06f);

    }
    /// <summary>
    /// Same flash for the player floor, restored to playerZeminColor.
    /// </summary>
    void playerzemincolorwhite()
    {
        CancelInvoke("playerzeminColorStandart");
        playerzeminmat.color = UnityEngine.Color.white;
        print("yanson");
        Invoke("playerzeminColorStandart", 0.06f);
    }
    /// <summary>
    /// Restores the floor colour from the current LevelCLR entry, so LevelSecimColorNo must still
    /// be valid here.
    /// </summary>
    void enemyzeminColorStandart()
    {
        enemyzeminmat.color = LevelCLR[LevelSecimColorNo].enemyPlaneColor;
    }
    void playerzeminColorStandart()
    {
        playerzeminmat.color = playerZeminColor;
    }
    /// <summary>
    /// Brings back an enemy in slot posno two seconds later, provided the round is still active.
    /// The prefab comes from the saved pos key, or in demo mode the inspector field, or kucukBoss
    /// at KEnemyPos[posno] when small enemies are on.
    /// </summary>
    public IEnumerator Yenidenkarakterekle(int posno)
    {
        yield return new UnityEngine.WaitForSeconds(2f);
        if (oyunaktif)
        {
            if (!demo)
            {
                if (!kucukbosslaraktif)
                {
                    if (posno == 0)
                    {
                        GameObject a = Instantiate(Enemy[PlayerPrefs.GetInt("pos_0")], EnemyPos[0].position, Enemy[PlayerPrefs.GetInt("pos_0")].transform.rotation);
                        a.GetComponent<enemy>().transformposno = 0;
                        enemylist.Add(a.GetComponent<enemy>());
                    }
                    if (posno == 1)
                    {
                        GameObject a = Instantiate(Enemy[PlayerPrefs.GetInt("pos_1")], EnemyPos[1].position, Enemy[PlayerPrefs.GetInt("pos_1")].transform.rotation);
                        a.GetComponent<enemy>().transformposno = 1;
                        enemylist.Add(a.GetComponent<enemy>());
                    }
                    if (posno == 2)
                    {
                        GameObject a = Instantiate(Enemy[PlayerPrefs.GetInt("pos_2")], EnemyPos[2].position, Enemy[PlayerPrefs.GetInt("pos_2")].transform.rotation);
                        a.GetComponent<enemy>().transformposno = 2;
                        enemylist.Add(a.GetComponent<enemy>());
                    }
                }
                else
                {
                    GameObject a = Instantiate(kucukBoss, KEnemyPos[posno].position, kucukBoss.transform.rotation);
                    a.GetComponent<enemy>().transformposno = posno;
                    enemylist.Add(a.GetComponent<enemy>());
                }
            }
            else
            {
                if (!kucukbosslaraktif)
                {
                    if (posno == 0)
                    {
                        GameObject a = Instantiate(Enemy[Position_Enemy_No_1], EnemyPos[0].position, Enemy[Position_Enemy_No_1].transform.rotation);
                        a.GetComponent<enemy>().transformposno = 0;
                        enemylist.Add(a.GetComponent<enemy>());
                    }
                    if (posno == 1)
                    {
                        GameObject a = Instantiate(Enemy[Position_Enemy_No_2], EnemyPos[1].position, Enemy[Position_Enemy_No_2].transform.rotation);
                        a.GetComponent<enemy>().transformposno = 1;
                        enemylist.Add(a.GetComponent<enemy>());
                    }
                    if (posno == 2)
                    {
                        GameObject a = Instantiate(Enemy[Position_Enemy_No_3], EnemyPos[2].position, Enemy[Position_Enemy_No_3].transform.rotation);
                        a.GetComponent<enemy>().transformposno = 2;
                        enemylist.Add(a.GetComponent<enemy>());
                    }
                }
                else
                {
                    GameObject b = Instantiate(kucukBoss, KEnemyPos[posno].position, kucukBoss.transform.rotation);
                    b.GetComponent<enemy>().transformposno = posno;
                    enemylist.Add(b.GetComponent<enemy>());
                }
            }
        }

    }
    /// <summary>
    /// Turns the trail off before recolouring. The player colour is used while the Frizbi is with
    /// the player, otherwise the level's trail colour; the next release turns it back on through
    /// CloseTrail(true).
    /// </summary>
    public void TrailColorSet(bool playerda)
    {
        CloseTrail(false);
        if (playerda)
        {
            trailmat.color = PlayerTrailColor;
        }
        else
        {
            trailmat.color = LevelCLR[LevelSecimColorNo].trailcolor;
        }

    }

    /// <summary>
    /// Called every frame from Update. True restores the resting arm and tasimabone; false shows
    /// the extended arm, aims it at the Frizbi and moves tasimabone onto it, so the arm holds the
    /// Frizbi while aiming.
    /// </summary>
    void kolkontrol(bool kol)
    {
        if (kol)
        {
            solkol.SetActive(true);
            solomuz.SetActive(true);
            uzatma.SetActive(false);
            tasimabone.transform.position = tasimabonestartpos;
            linerend.enabled = false;

        }
        else
        {
            linerend.enabled = false;
            linerend.SetPosition(0, linerendstartpos.position);
            linerend.SetPosition(1, Frizbi.transform.position);

            solkol.SetActive(false);
            solomuz.SetActive(false);
            uzatma.SetActive(true);
            uzatma.transform.LookAt(Frizbi.transform.position);
            tasimabone.transform.position = new Vector3(Frizbi.transform.position.x, Frizbi.transform.position.y, Frizbi.transform.position.z);
        }

    }



    void Update()
    {
        // The speed effect follows the Frizbi mesh, 0.001 above it.
        hizeffect.transform.position = new Vector3(frizbimesh.transform.position.x, frizbimesh.transform.position.y + 0.001f, frizbimesh.transform.position.z);
        // Each frame closes 3 percent of the remaining gap. From z -10 toward -8, the first frame
        // moves to -9.94 and the next to about -9.88.
        if (camnormal.gameObject.activeInHierarchy && camnormal.transform.position.z != cameraaktifZ)
        {
            camnormal.transform.position = new Vector3(camnormal.transform.position.x, camnormal.transform.position.y, Mathf.Lerp(camnormal.transform.position.z, cameraaktifZ, 0.03f));
        }
        if (camTablet.gameObject.activeInHierarchy && camTablet.transform.position.z != cameraaktifZ){
            camTablet.transform.position = new Vector3(camTablet.transform.position.x, camTablet.transform.position.y, Mathf.Lerp(camTablet.transform.position.z, cameraaktifZ, 0.03f));
        }


        // Revive countdown. The fill runs from 1 down to 0 over 10 seconds, so 5 seconds left
        // shows half, and the label truncates, so 4.7 reads 4. At zero it behaves like the
        // no-thanks button and the round fails.
        if (reviveaktif)
        {
            if (reviveicinsay > 0)
            {
                reviveicinsay -= Time.deltaTime;
                privateTimer = reviveicinsay;
                float seconds = 10;
                timer.fillAmount = privateTimer / seconds;

            }
            else
            {
                reviveicinsay = 0;
                reviveaktif = false;
                timer.fillAmount = 0;
                NoThanksButton();
            }
            revivecounttext.text = "" + (int)reviveicinsay;
        }
        // Quick-throw window; it only runs between a catch and the next throw.
        if (temasOk)
        {
            zamanSay -= Time.deltaTime;
        }
        // While the speed effect plays, the trail is hidden, and the brick emission takes the
        // player floor colour behind z -3 and the enemy cube colour beyond it.
        if (hizeffect.GetComponent<ParticleSystem>().isPlaying)
        {
            trailrend.gameObject.SetActive(false);
            if (Frizbi.transform.position.z < -3)
            {
                tuglaMat.SetColor("_EmisColor", playerZeminColor);
            }
            else
            {
                print("buyuk");
                tuglaMat.SetColor("_EmisColor", enemycubemat.color);
            }
        }
        else
        {
            trailrend.gameObject.SetActive(true);
        }

        // One degree per frame, about 60 degrees per second at the target frame rate.
        altable.transform.Rotate(0, 0, -1);

        // The field of view eases toward 16.3 while the player is within 0.85 of centre, and
        // toward 18.3 otherwise.
        if (Player.transform.position.x > -0.85f && Player.transform.position.x < 0.85f)
        {
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 16.3f, 0.1f);
        }
        else
        {
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 18.3f, 0.1f);
        }
        // The rig follows a fifth of the player's x, so a player at x 1 pulls it toward 0.2.
        cam.transform.position = new Vector3(Mathf.Lerp(cam.transform.position.x, Player.transform.position.x * 0.2f, 0.08f), cam.transform.position.y, cam.transform.position.z);


        // Steps of 0.15 can overshoot by one frame before the clamp. Rising from 0 goes 0.9, then
        // 1.05, then 1; falling from 1 goes 0.1, then -0.05, then 0.
        if (layersifir)
        {
            if (lyr < 0)
            {
                lyr = 0;
            }
            else
            {
                lyr = lyr - 0.15f;
            }
        }
        else
        {
            if (lyr > 1)
            {
                lyr = 1;
            }
            else
            {
                lyr = lyr + 0.15f;
            }
        }
        PlayerAnim.SetLayerWeight(1, lyr);
        // Both branches work out to -0.7 times the x velocity: a velocity of -2 gives Run 1.4, and
        // 2 gives -1.4.
        if (Player.GetComponent<Rigidbody>().velocity.x < 0)
        {

            PlayerAnim.SetFloat("Run", Mathf.Abs(Player.GetComponent<Rigidbody>().velocity.x) * 0.7f);
        }
        else
        {

            PlayerAnim.SetFloat("Run", Mathf.Abs(Player.GetComponent<Rigidbody>().velocity.x) * -0.7f);

        }
        // The gap between 0.07 and 0.1 is hysteresis: in that range layersifir keeps its previous
        // value, so the layer does not flicker.
        if (Player.GetComponent<Rigidbody>().velocity.magnitude > 0.1f)
        {
            layersifir = false;
        }
        if (Player.GetComponent<Rigidbody>().velocity.magnitude < 0.07f)
        {
            layersifir = true;
        }
        // Before a throw, the Frizbi points at the aim target every frame, and the release raycast
        // and throw force both use its forward axis.
        if (!FrizbiAtildi)
        {
            Frizbi.transform.LookAt(lookatpos.transform.position);

            kolkontrol(false);


        }
        else if (oyunaktif)
        {

            if (!frizbydusmanda)
            {
                Frizbi.GetComponent<Rigidbody>().velocity = Frizbi.GetComponent<Rigidbody>().velocity.normalized * 5;
            }
            kolkontrol(true);
        }
        // Steering only works once play has started and while the round is live.
        if (oyunbasladi && oyunaktif)
        {
            if (Input.GetMouseButton(0))
            {
                if (!firstXcontrol)
                {
                    firstXcontrol = true;
                    firstX = Camera.main.ScreenToViewportPoint(Input.mousePosition).x;
                    mousePreviousPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
                }
                mouseCurrentPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
                // Delta and sign are taken separately and combined below. Dragging right makes
                // previous minus current negative, the sign -1 is negated, and the push goes
                // right, so the player follows the finger.
                float mouseDeltaX = Mathf.Abs(mousePreviousPos.x - mouseCurrentPos.x);
                float mouseDirectionX = Mathf.Sign(mousePreviousPos.x - mouseCurrentPos.x);
                Player.transform.GetComponent<Rigidbody>().AddForce(Vector3.right * swipeSpeed * mouseDeltaX * -mouseDirectionX);
                lookatpos.transform.GetComponent<Rigidbody>().AddForce(Vector3.right * swipeSpeed * mouseDeltaX * -mouseDirectionX * 2);

                mousePreviousPos = mouseCurrentPos;
            }
            // Clamping after the forces keeps the player within plus or minus MaxX and the aim
            // target within plus or minus MaxX2X, whatever force was added.
            Player.transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x, -MaxX, MaxX), Player.transform.position.y, Player.transform.position.z);
            lookatpos.transform.position = new Vector3(Mathf.Clamp(lookatpos.transform.position.x, -MaxX2X, MaxX2X), lookatpos.transform.position.y, lookatpos.transform.position.z);
            Arrow.LookAt(lookatpos.transform.position);

        }
        // Release either throws or, before play has started, dismisses the menu.
        if (Input.GetMouseButtonUp(0))
        {

            firstXcontrol = false;
            if (oyunbasladi)
            {

                RaycastHit cast;
                // The ray runs up to 100 units along the Frizbi's facing, tested only against
                // layerMask.
                bool hit = Physics.Raycast(Frizbi.transform.position, Frizbi.transform.forward, out cast, 100f, layerMask);
                Color color = hit ? Color.green : Color.red;
                Debug.DrawRay(Frizbi.transform.position, Frizbi.transform.forward, color);
                CloseTrail(true);
                if (hit)
                {
                    Hitvar = true;
                    hitX = cast.point.x;

                    // Whether or not the ray hits, one random enemy is asked to reposition,
                    // provided any exist.
                    if (enemylist.Count > 0)
                    {
                        int rand = UnityEngine.Random.Range(0, enemylist.Count);
                        enemylist[rand].ManuelPos();
                    }
                }
                else
                {
                    Hitvar = false;
                    hitX = Player.transform.position.x;
                    if (enemylist.Count > 0)
                    {
                        int rand = UnityEngine.Random.Range(0, enemylist.Count);
                        enemylist[rand].ManuelPos();
                    }
                }
                // A release while zamanSay is above 0 and the Frizbi is still held counts as a
                // quick throw. The window opens at 0.22 seconds after each catch, so the release
                // must come within that time.
                if (zamanSay > 0 && !FrizbiAtildi)
                {
                    hizliatis = true;
                    Invoke("frizbinormal", 0.22f);
                }
                PlayerAnim.SetLayerWeight(1, 0);
                if (!FrizbiAtildi)
                {
                    // A quick throw plays the speed effect, nine haptic pulses and the perfect
                    // animation; a normal throw cancels any pending hot state.
                    if (hizliatis)
                    {
                        UnityEngine.MonoBehaviour.print(Frizbi.transform.position.z);
                        tuglaMat.SetColor("_EmisColor", playerZeminColor);
                        hizeffect.GetComponent<ParticleSystem>().Play();
                        StartCoroutine(SeriTitresim(0.1f));
                        perfectAnim.SetBool("Gir", true);
                    }
                    else
                    {
                        CancelInvoke("Frizbihot");
                        hizeffect.GetComponent<ParticleSystem>().Stop();
                    }
                    frizbiplayda = false;
                    // If no catch arrives within one second, temasla sets the contact flag on
                    // Frizbycontrol.
                    TemasExtrakontrol();
                    Frizbi.GetComponent<Frizbycontrol>().sabit = false;
                    Frizbi.GetComponent<Frizbycontrol>().etkilesim = false;

                    FrizbiAtildi = true;
                    Arrow.gameObject.SetActive(false);
                    // A single impulse along the aim. Update then keeps the speed at 5 while
                    // frizbydusmanda is false.
                    Frizbi.GetComponent<Rigidbody>().AddForce(Guc * Frizbi.transform.forward);
                    playeratti = true;
                    enemyatti = false;
                    temasOk = false;
                    // zamanSay is frozen at 0.22 because temasOk is now false, and the next catch
                    // starts the countdown from there.
                    zamanSay = 0.22f;
                    CancelInvoke("frizbinormal");
                    Invoke("frizbinormal", 1.5f);
                }
            }
            else
            {
                // Only a Bolum 0 stage starts on this tap; later stages start from the OyunBaslat
                // invoke in Start.
                anamenu.SetActive(false);

                if (PlayerPrefs.GetInt("Bolum") == 0)
                {
                    oyunbasladi = true;
                }
            }
        }
        // Clears all saved keys and reloads, so Awake treats the next load as a first run.
        if (Input.GetKeyDown(KeyCode.R))
        {
            PlayerPrefs.DeleteAll();
            Application.LoadLevel(Application.loadedLevel);
        }

    }
    /// <summary>
    /// Target of the delayed Invoke in Start, and called directly on a revive continue.
    /// </summary>
    void OyunBaslat()
    {
        oyunbasladi = true;


    }

    /// <summary>
    /// Nine medium haptic pulses 0.13 seconds apart, about 1.17 seconds in all.
    /// </summary>
    IEnumerator SeriTitresim(float time)
    {
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        yield return new WaitForSeconds(0.13f);
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
    }

    /// <summary>
    /// Stops a pending temasla, for example when the Frizbi is caught first.
    /// </summary>
    public void ExtraInvokeKapa()
    {
        CancelInvoke("temasla");
    }
    /// <summary>
    /// Restarts the one-second timer, so only the latest throw can set the contact flag.
    /// </summary>
    public void TemasExtrakontrol()
    {
        CancelInvoke("temasla");
        Invoke("temasla", 1f);
    }
    void temasla()
    {
        Frizbycontrol.instance.temas = true;
    }

    public void Particlekapat()
    {
        hizeffect.GetComponent<ParticleSystem>().Stop();
    }
    /// <summary>
    /// Resets for the next throw when the Frizbi returns. The aim is re-centred, the arrow shown
    /// and the Frizbi stopped. Its rest spot is set 0.5 behind a player near the centre (x within
    /// 0.5) and 0.3 behind otherwise, and the quick-throw countdown resumes.
    /// </summary>
    public void FrizbiTemas()
    {
        ExtraInvokeKapa();
        playeratti = false;
        enemyatti = false;
        Player.transform.eulerAngles = Vector3.zero;
        lookatpos.transform.position = new Vector3(Player.transform.position.x, lookatpos.transform.position.y, Player.transform.position.z + 0.462f);
        Arrow.gameObject.SetActive(true);
        FrizbiAtildi = false;
        Frizbi.GetComponent<Rigidbody>().velocity = Vector3.zero;
        if (Player.transform.position.x > -0.5f && Player.transform.position.x < 0.5f)
        {
            Frizbi.GetComponent<Frizbycontrol>().newpos = new Vector3(Player.transform.position.x, Frizbi.transform.position.y, Player.transform.position.z - 0.5f);

        }
        else
        {
            Frizbi.GetComponent<Frizbycontrol>().newpos = new Vector3(Player.transform.position.x, Frizbi.transform.position.y, Player.transform.position.z - 0.3f);

        }
        frizbiplayda = true;
        temasOk = true;
        Frizbi.GetComponent<Frizbycontrol>().sabit = true;
        TrailColorSet(true);
    }
    public void EmojiKapat()
    {
        emojiAlani.gameObject.SetActive(false);

    }
    /// <summary>
    /// Counts a cube hit. True scores for the player with a happy emoji, false for the enemy with a
    /// sad one. The round ends when either count reaches kupsayisi.
    /// </summary>
    public void cubeTemas(bool enemycubes)
    {
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);

        if (enemycubes)
        {
            emojiAlani.sprite = mutluEmoji[UnityEngine.Random.Range(0, mutluEmoji.Length)];
            emojiAlani.gameObject.SetActive(true);
            playerint++;
        }
        else
        {
            enemyint++;
            emojiAlani.sprite = uzgunEmoji[UnityEngine.Random.Range(0, uzgunEmoji.Length)];
            emojiAlani.gameObject.SetActive(true);
        }
        // An enemy win opens the revive offer only when a rewarded ad is ready and SecondChance is
        // 0, so there is at most one revive before fail resets the flag.
        if (enemyint == kupsayisi)
        {
            if (IxmerelGameManager.Instance.AdManager.RewardedAdReadyToShow())
            {

                if (PlayerPrefs.GetInt("SecondChance") == 0)
                {
                    oyunaktif = false;
                    Frizbi.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    reviveicinsay = 10;
                    ReviveCanvas.SetActive(true);

                    // The no-thanks button appears two seconds after the panel opens, while the
                    // 10-second countdown runs in Update.
                    Invoke("NoThanksCall", 2);
                    reviveaktif = true;
                    revivecounttext.text = "" + reviveicinsay;
                    PlayerPrefs.SetInt("SecondChance", 1);
                }
                else
                {
                    fail();
                }
            }
            else
            {
                fail();
            }
        }

        if (playerint == kupsayisi)
        {

            endgamestatus = true;
            // Past level 5, AdSay counts wins: 0 becomes 1 and 1 becomes 2 with plain reloads, and
            // at 2 an interstitial is tried and AdSay resets, so one win in three tries an
            // interstitial.
            if (PlayerPrefs.GetInt("Level") > 5)
            {
                if (PlayerPrefs.GetInt("AdSay") == 2)
                {
                    Invoke("IntersitialReklam", 1.5f);
                    PlayerPrefs.SetInt("AdSay", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("AdSay", PlayerPrefs.GetInt("AdSay") + 1);
                    Invoke("refresh", 2);
                }
            }
            else
            {
                Invoke("refresh", 2);
            }
            // Logged before NewLevelSet, so the events report the level and stage just finished.
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, PlayerPrefs.GetInt("Level").ToString(), PlayerPrefs.GetInt("Bolum").ToString(), "LevelComplete");

            FirebaseAnalytics.LogEvent("standart", "level_end", PlayerPrefs.GetInt("Level"));
            FirebaseAnalytics.LogEvent("standart", "level_up", PlayerPrefs.GetInt("Level"));

            Adjust.trackEvent(new AdjustEvent("2xytjd"));

            // Extra Adjust events fire when AnaLevel is exactly 5 or 50 at the time of a win.
            if (PlayerPrefs.GetInt("AnaLevel") == 5)
            {
                Adjust.trackEvent(new AdjustEvent("bx2chf"));
            }

            if (PlayerPrefs.GetInt("AnaLevel") == 50)
            {
                Adjust.trackEvent(new AdjustEvent("tvjkb4"));
            }


            print("player kazandı");

            confeti.Play();
            oyunaktif = false;
            // Bolum is read before NewLevelSet advances it. Stage 0 shows WimIMG, stage 1
            // bossfightIMG and stage 2 LevelpassedIMG.
            if (PlayerPrefs.GetInt("Bolum") == 0)
            {
                WimIMG.SetActive(true);
                bossfightIMG.SetActive(false);
                LevelpassedIMG.SetActive(false);
                LoseIMG.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Bolum") == 1)
            {

                WimIMG.SetActive(false);
                bossfightIMG.SetActive(true);
                LevelpassedIMG.SetActive(false);
                LoseIMG.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Bolum") == 2)
            {

                WimIMG.SetActive(false);
                bossfightIMG.SetActive(false);
                LevelpassedIMG.SetActive(true);
                LoseIMG.SetActive(false);
            }
            NewLevelSet();
            finalanim.SetBool("Fin", true);
            Frizbi.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// If no interstitial is ready, the scene reloads after two seconds; if one shows,
    /// HandleOnInterstitialAdDismissed does the reload.
    /// </summary>
    void IntersitialReklam()
    {
        if (IxmerelGameManager.Instance.AdManager.InterstitialAdReadyToShow())
        {
            IxmerelGameManager.Instance.AdManager.ShowInterstitialAd();
        }
        else
        {
            Invoke("refresh", 2);
        }
    }
    void NoThanksCall()
    {
        nothanksBTN.SetActive(true);
    }
    /// <summary>
    /// Hides the revive panel and ends the round as a loss. The revive countdown calls this when it
    /// reaches zero.
    /// </summary>
    public void NoThanksButton()
    {
        ReviveCanvas.SetActive(false);
        nothanksBTN.SetActive(false);
        fail();
    }
    /// <summary>
    /// Does nothing unless a rewarded ad is ready, in which case the countdown stays live.
    /// Otherwise it hides the panel, stops the countdown and shows the ad, and
    /// HandleOnRewardedAdDismissed decides the outcome.
    /// </summary>
    public void ReviveButton()
    {
        if (IxmerelGameManager.Instance.AdManager.RewardedAdReadyToShow())
        {
            ReviveCanvas.SetActive(false);
            nothanksBTN.SetActive(false);
            reviveaktif = false;
            IxmerelGameManager.Instance.AdManager.ShowRewardedAd("revive");
        }

        //odul kazanınca revive tetikle
    }
    /// <summary>
    /// Hides the revive panel and reloads the same stage through Revive.
    /// </summary>
    void RewardedIzlendi()
    {
        ReviveCanvas.SetActive(false);
        nothanksBTN.SetActive(false);
        Revive();
    }
    /// <summary>
    /// Ends the round as a loss and sends the player back to the first stage of the current
    /// AnaLevel. Level drops by Bolum and Bolum returns to 0: Level 8 on Bolum 1 becomes Level 7 on
    /// Bolum 0.
    /// </summary>
    void fail()
    {
        print("enemy kazandı");
        oyunaktif = false;
        WimIMG.SetActive(false);
        bossfightIMG.SetActive(false);
        LevelpassedIMG.SetActive(false);
        LoseIMG.SetActive(true);
        PlayerPrefs.SetInt("Failoldu", 1);
        endgamestatus = false;

        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, PlayerPrefs.GetInt("Level").ToString(), PlayerPrefs.GetInt("Bolum").ToString(), "LevelFail");
        FirebaseAnalytics.LogEvent("standart", "level_end", PlayerPrefs.GetInt("Level"));


        int eksilt = 0;
        print("bolum" + PlayerPrefs.GetInt("Bolum"));
        if (PlayerPrefs.GetInt("Bolum") > 0)
        {
            eksilt = PlayerPrefs.GetInt("Bolum");
        }
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") - eksilt);

        PlayerPrefs.SetInt("Bolum", 0);
        print("Level" + PlayerPrefs.GetInt("Level"));
        finalanim.SetBool("Fin", true);

        Frizbi.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // Past level 5, an interstitial is tried after a loss only if no revive was used this
        // round; otherwise the scene just reloads after two seconds.
        if (PlayerPrefs.GetInt("Level") > 5)
        {
            if (PlayerPrefs.GetInt("SecondChance") == 0)
            {
                Invoke("IntersitialReklam", 1.5f);
            }
            else
            {
                Invoke("refresh", 2);
            }
        }
        else
        {
            Invoke("refresh", 2);
        }
        // Cleared last, after the interstitial choice above has read it, so the next round can
        // offer a revive again.
        PlayerPrefs.SetInt("SecondChance", 0);
    }

    /// <summary>
    /// Leaves Level and Bolum unchanged, so the reload rebuilds the same stage. Continue makes
    /// Start begin play at once without the menu.
    /// </summary>
    void Revive()
    {
        PlayerPrefs.SetInt("Continue", 1);
        Application.LoadLevel(Application.loadedLevel);

    }
    /// <summary>
    /// Reloads the current scene, which resets everything from PlayerPrefs.
    /// </summary>
    void refresh()
    {
        Application.LoadLevel(Application.loadedLevel);
    }


    /// <summary>
    /// True enables the trail and false disables it.
    /// </summary>
    public void CloseTrail(bool acik)
    {
        if (acik)
        {
            trailrend.enabled = true;
        }
        else
        {
            trailrend.enabled = false;
        }
    }
    /// <summary>
    /// Spawns two hit effects at posd. The first is tinted hsc, moved 0.1 lower and turned to -90
    /// degrees on x with rotZ on z. The shared patlamamat also takes hsc. Both effects are
    /// destroyed after 3 seconds.
    /// </summary>
    public void PatlamaCik(Vector3 posd, UnityEngine.Color hsc, float rotZ)
    {
        patlamamat.color = hsc;
        Vector3 pos = new Vector3(posd.x, posd.y - 0.1f, posd.z);
        GameObject patlamadd = Instantiate(YeniPatlama, posd, YeniPatlama.transform.rotation);
        var mainSettings = patlamadd.GetComponent<ParticleSystem>().main;
        patlamadd.transform.position = pos;
        patlamadd.transform.rotation = Quaternion.Euler(-90, 0, rotZ);
        mainSettings.startColor = hsc;
        Destroy(patlamadd, 3);

        GameObject patleff = Instantiate(patlama, posd, patlama.transform.rotation);
        Destroy(patleff, 3);

    }

    /// <summary>
    /// Clears the flag that plays the perfect animation, which the quick-throw release sets.
    /// </summary>
    public void perfectAnimkapa()
    {
        perfectAnim.SetBool("Gir", false);
    }
    /// <summary>
    /// Gives the Frizbi the hot colour and hotscaled size, and marks the throw as quick for 0.3
    /// seconds before frizbinormal reverts it.
    /// </summary>
    public void Frizbihot()
    {
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactLight);
        hizliatis = true;
        frizbimesh.material.color = frizbihotcolor;
        frizbimesh.transform.localScale = new UnityEngine.Vector3(hotscaled, hotscaled, hotscaled);
        Invoke("frizbinormal", 0.3f);
    }
    /// <summary>
    /// Reverts the hot look, clears hizliatis and stops the speed effect; it is invoked after quick
    /// throws and at 1.5 seconds after every throw.
    /// </summary>
    public void frizbinormal()
    {
        iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
        hizliatis = false;
        frizbimesh.material.color = frizbinormalcolor;
        frizbimesh.transform.localScale = new UnityEngine.Vector3(normalscaled, normalscaled, normalscaled);
        hizeffect.GetComponent<ParticleSystem>().Stop();
    }
    /// <summary>
    /// Spawns the contact effect at pos with no rotation and removes it after 2 seconds.
    /// </summary>
    public void PasifTemasEffect_Cik(Vector3 pos)
    {
        GameObject a = Instantiate(pasifTemsEffect, pos, Quaternion.identity);
        Destroy(a, 2);

    }
}
