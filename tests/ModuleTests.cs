/*
 * Checks the game's module layer from start to finish. Each test starts a fresh run through
 * Play.Start and drives it with runner commands such as timed waits and ad actions. It then checks
 * state on the managers held by IxmerelGameManager.Instance and the exact lines collected in
 * Debug.Logged. Ad timing checks sit on either side of the three-second load delay by waiting 2.9
 * or 3.1 seconds. Installer bindings and the Android listener proxies are checked directly,
 * without starting a scene.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AMR;
using AMR.Enums;
using AMRPlugin.Android;
using com.adjust.sdk;
using Example;
using Ixmerel.Common;
using Ixmerel.Common.Interfaces;
using Ixmerel.Modules.AdManagement;
using Ixmerel.Modules.Analytics;
using Ixmerel.Modules.GameEvents;
using UnityEngine;
using Xunit;
using Zenject;
using static Game.Tests.Play;

namespace Game.Tests
{
    public class ModuleTests
    {
        /// <summary>
        /// These are evaluated on every access rather than cached, so after a new Start they return
        /// the managers of the current run.
        /// </summary>
        static IAdManager Ads => IxmerelGameManager.Instance.AdManager;

        static IGameEventManager Events => IxmerelGameManager.Instance.GameEventManager;

        [Fact]
        public void GameStartCreatesAndInitializesEveryModuleOncePerRun()
        {
            var play = Start();
            var modules = IxmerelGameManager.Instance;
            Assert.NotNull(modules.AdManager);
            Assert.NotNull(modules.AnalyticsManager);
            Assert.NotNull(modules.AttributionManager);
            Assert.NotNull(modules.GameEventManager);
            // Each line must match a logged line exactly, and the line itself is the failure
            // message so a miss names what was absent.
            foreach (var line in new[] { "[TRACK] AnalyticsManager Initialize", "[TRACK] AttributionManager Initialize", "[TRACK] GameEventManager Initialize", "[TRACK] Firebase Adaptor Initialized", "[TRACK] Game Analytics Adaptor Initialized", "[TRACK] Facebook Analytics Adaptor Initialized", "[Facebook] event hello_ixmerel" })
                Assert.True(Logged(line), line);
            Assert.Equal("app-1", ((AdSettings)modules.AdManager.GetSettings()).GetAppID());

            // The command sequence must leave the same singleton in place, and the ad SDK start
            // and banner request must each appear exactly once.
            play.Do("key R", "wait 3.1");
            Assert.Same(modules, IxmerelGameManager.Instance);
            Assert.Equal(1, Count("[AMR] started with application id app-1"));
            Assert.Equal(1, Count("[ADMOST] RequestBannerAd"));

            // The inspector hook adds a second IxmerelGameManager while the scene is built. It
            // captures whichever instance the singleton reports right after that. The later checks
            // require that instance to survive and the ad SDK start to stay at one.
            play = Start(b => b.Inspector = gm => { new GameObject("Modules").AddComponent<IxmerelGameManager>(); modules = IxmerelGameManager.Instance; });
            play.Do("wait 0.1");
            Assert.Same(modules, IxmerelGameManager.Instance);
            Assert.Equal(1, Count("[AMR] started with application id app-1"));
        }

        /// <summary>
        /// Gives the installer a new DiContainer on each call so bindings from earlier calls cannot
        /// leak in. A ZenjectException from Resolve counts as "not bound".
        /// </summary>
        static bool Binds<TSettings>(ScriptableObjectInstaller installer)
        {
            installer.Container = new DiContainer();
            installer.InstallBindings();
            try
            {
                installer.Container.Resolve<TSettings>();
                return true;
            }
            catch (ZenjectException)
            {
                return false;
            }
        }

        [Fact]
        public void InstallersBindByTheirContextKeyOncePerRun()
        {
            // The selector is created inside Engine.Run, and its FactoryKey decides which
            // installers bind.
            FreshRun();
            ContextSelector selector = null;
            Engine.Run(() => selector = new GameObject("Selector").AddComponent<ContextSelector>());
            var ads = new AdSettings();
            // With the selector as created, only the NONE-keyed ads installer binds. Any, or a key
            // left unset, yields no binding.
            Assert.False(Binds<IAdSettings>(SceneBuilder.Asset<AdSettingsInstaller>(("adSettings", ads), ("factoryKey", ContextSelector.FactoryKeyEnum.Any))));
            Assert.True(Binds<IAdSettings>(SceneBuilder.Asset<AdSettingsInstaller>(("adSettings", ads), ("factoryKey", ContextSelector.FactoryKeyEnum.NONE))));
            Assert.False(Binds<IAdSettings>(SceneBuilder.Asset<AdSettingsInstaller>(("adSettings", ads))));

            // After the selector switches to Any, only the installer keyed Any binds. One with no
            // key still does not.
            selector.FactoryKey = ContextSelector.FactoryKeyEnum.Any;
            var analytics = new AnalyticsSettings();
            Assert.False(Binds<IAnalyticsSettings>(SceneBuilder.Asset<AnalyticsSettingsInstaller>(("analyticsSettings", analytics))));
            Assert.True(Binds<IAnalyticsSettings>(SceneBuilder.Asset<AnalyticsSettingsInstaller>(("analyticsSettings", analytics), ("factoryKey", ContextSelector.FactoryKeyEnum.Any))));
        }

        [Fact]
        public void EachAdFormatLoadsAfterThreeSecondsAndTheBannerShows()
        {
            // At 2.9 seconds no format has loaded, so both show calls only log "not ready" and
            // nothing reaches the screen. The extra 0.2 seconds crosses the three-second mark.
            var play = Start().Do("wait 2.9");
            Assert.False(AMRSDK.BannerShown || Ads.InterstitialAdReadyToShow() || Ads.RewardedAdReadyToShow());
            Ads.ShowInterstitialAd();
            Ads.ShowRewardedAd("ExtraLife");
            Assert.True(Logged("[ADMOST] Interstitial Ad is not ready") && Logged("[ADMOST] Rewarded Ad is not ready"));
            Assert.False(Logged("[AMR] rewarded video on screen"));
            play.Do("wait 0.2");
            Assert.True(AMRSDK.BannerShown && Ads.InterstitialAdReadyToShow() && Ads.RewardedAdReadyToShow());
        }

        [Fact]
        public void RewardedContextReachesTheCallbacksAndTheAdReloadsAfterDismissal()
        {
            var play = Start().Do("wait 3.1");
            // The context string "ExtraLife" appears in both the GameAnalytics design path and the
            // Firebase event name.
            Ads.ShowRewardedAd("ExtraLife");
            Assert.True(Logged("[GameAnalytics] design Ad:Rewarded:ExtraLife:Impression"));
            Assert.True(Logged("[Firebase] Ad_Rewarded_ExtraLife_Impression"));
            play.Do("ad watch");
            Assert.True(Logged("[GameAnalytics] design Ad:Rewarded:ExtraLife:Reward"));
            Assert.True(Logged("[GameAnalytics] design Ad:Rewarded:ExtraLife:Dismiss"));
            // Dismissal empties the rewarded slot until the next delayed load completes.
            Assert.False(Ads.RewardedAdReadyToShow());
            play.Do("wait 3.1");
            Assert.True(Ads.RewardedAdReadyToShow());

            // Two show calls back to back with one watch. The ExtraCoin context is logged as
            // "ExtraCoins" for the impression, no reward line appears for it, and the reward path
            // reports an unsupported context.
            Ads.ShowRewardedAd("ExtraCoin");
            Ads.ShowRewardedAd("ExtraLife");
            play.Do("ad watch");
            Assert.True(Logged("[GameAnalytics] design Ad:Rewarded:ExtraCoins:Impression"));
            Assert.False(Logged("[GameAnalytics] design Ad:Rewarded:ExtraCoins:Reward"));
            Assert.True(Logged("[TRACK] TrackRewardedAdReward: Unsupported context"));
        }

        [Fact]
        public void AnalyticsRoutesRewardedEventsByContext()
        {
            var play = Start().Do("wait 3.1");
            Ads.ShowRewardedAd("ExtraCoin");
            // With a skip, the impression and dismiss are logged but no reward is.
            play.Do("ad skip", "wait 3.1");
            Assert.True(Logged("[GameAnalytics] design Ad:Rewarded:ExtraCoins:Impression"));
            Assert.True(Logged("[Firebase] Ad_Rewarded_ExtraCoins_Dismiss"));
            Assert.False(Logged("[GameAnalytics] design Ad:Rewarded:ExtraCoins:Reward"));
            // "Shop" is not a mapped context, so the impression tracker logs it as unsupported.
            Ads.ShowRewardedAd("Shop");
            Assert.True(Logged("[TRACK] TrackRewardedAdImpression: Unsupported context"));
        }

        [Fact]
        public void FailedLoadIsRetriedAfterThreeSecondsWithOneLoadInFlight()
        {
            // The empty interstitial zone id makes every interstitial load fail.
            var play = Start(b => SceneBuilder.Set(b.Ads, "interstitialAdID", ""));
            // The provider is read from AdManager's private adProvider field so the test can call
            // it directly.
            var provider = (AdMostProvider)typeof(AdManager).GetField("adProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Ads);
            provider.RequestRewardedAd(3);
            play.Do("wait 3.1");
            Assert.Equal(1, Count("[ADMOST] OnInterstitialFail: no zone id"));
            Assert.Equal(1, Count("[ADMOST] RequestRewardedAd"));
            // The extra rewarded request is declined because a rewarded load is already loaded,
            // showing or loading, so only one request appears in the log.
            Assert.True(Logged("[ADMOST] Rewarded Ad loaded, showing or currently loading"));
            play.Do("wait 3");
            // Three more seconds bring a second interstitial failure, which is the retry, while
            // the rewarded request count stays at one.
            Assert.Equal(2, Count("[ADMOST] OnInterstitialFail: no zone id"));
            Assert.Equal(1, Count("[ADMOST] RequestRewardedAd"));

            provider.StartMediationTestSuite();
            // Zone ids are passed in banner, interstitial, rewarded order, and the empty
            // interstitial id is passed through as it is.
            Assert.Equal(new[] { "banner-1", "", "rewarded-1" }, AMRSDK.TestSuiteZoneIds);
        }

        [Fact]
        public void AdjustStartsWithItsTokenAndHandsItsIdToTheAds()
        {
            Start();
            // Attribution starts with the configured token in Sandbox, and its ad id is then
            // copied onto the ad SDK.
            Assert.True(Logged("[Adjust] start adjust-app-token Sandbox"));
            Assert.NotNull(Adjust.getAdid());
            Assert.Equal(Adjust.getAdid(), AMRSDK.AdjustUserId);
        }

        [Fact]
        public void LevelAndInterstitialEventsReachEveryAdaptor()
        {
            var play = Start();
            Assert.True(GameManager.firebaseReady);
            Assert.True(Logged("[FIREBASE] HandleOnFirebaseReady: True"));
            // Event data is passed as strings: level number first, then score or progression.
            Events.DispatchGameEvent(GameEventType.OnLevelStarted, new[] { "3", "10" });
            Events.DispatchGameEvent(GameEventType.OnLevelFailed, new[] { "3", "40" });
            Assert.True(Logged("[Firebase] level_start level=3 score=10"));
            Assert.True(Logged("[GameAnalytics] progression Start Level_3 score 10"));
            // A failed level is sent to Firebase as level_end with a Progression value, and to
            // GameAnalytics as a Fail progression.
            Assert.True(Logged("[Firebase] level_end level=3 Progression=40"));
            Assert.True(Logged("[GameAnalytics] progression Fail Level_3 score 40"));

            play.Do("wait 3.1");
            Ads.ShowInterstitialAd();
            play.Do("ad watch");
            // Interstitials carry the fixed context "Standard" in both adaptors' event names.
            Assert.True(Logged("[Firebase] Ad_Interstitial_Standard_Impression"));
            Assert.True(Logged("[GameAnalytics] design Ad:Interstitial:Standard:Dismiss"));
        }

        [Fact]
        public void MalformedEventDataThrowsBeforeAnyAdaptorIsCalled()
        {
            Start();
            var before = Debug.Logged.Count;
            // "ten" cannot be parsed, and the unchanged log count shows the parse happens before
            // any adaptor writes a line.
            Assert.Throws<FormatException>(() => Events.DispatchGameEvent(GameEventType.OnLevelPassed, new[] { "3", "ten" }));
            Assert.Equal(before, Debug.Logged.Count);
        }

        [Fact]
        public void GameEventsReachOnlyTheirSubscribers()
        {
            Start();
            var got = new List<string>();
            // The callback records only the first data element, so "got" shows exactly which
            // dispatches reached it.
            OnGameEventSent callback = data => got.Add(data[0]);
            Events.SubscribeGameEvent(GameEventType.OnLevelProgress, callback);
            Events.DispatchGameEvent(GameEventType.OnLevelProgress, new[] { "a" });
            Events.DispatchGameEvent(GameEventType.OnCoreGameEvent, new[] { "0" });
            // After unsubscribing, the later "b" dispatch must not arrive. The OnCoreGameEvent
            // dispatch never reaches this callback either.
            Events.UnsubscribeGameEvent(GameEventType.OnLevelProgress, callback);
            Events.DispatchGameEvent(GameEventType.OnLevelProgress, new[] { "b" });
            Assert.Equal(new[] { "a" }, got);

            // A subscription to OnShopUpdated is accepted, but the dispatch is refused with a log
            // line and reaches nobody.
            Events.SubscribeGameEvent(GameEventType.OnShopUpdated, callback);
            Events.DispatchGameEvent(GameEventType.OnShopUpdated, new[] { "c" });
            Assert.Equal(new[] { "a" }, got);
            Assert.True(Logged("[GAMEEVENT] OnShopUpdated is not a supported event"));
        }

        /// <summary>
        /// Implements all three AMR delegate interfaces and records each call as a string, so the
        /// order and the arguments can be compared in one assertion.
        /// </summary>
        class Listener : AMRGDPRDelegate, AMRVirtualCurrencyDelegate, AMRTrackPurchaseDelegate
        {
            public readonly List<string> Calls = new List<string>();

            public void isGDPRApplicable(bool isGDPRApplicable) { Calls.Add("gdpr " + isGDPRApplicable); }
            public void didSpendVirtualCurrency(string network, string currency, double amount) { Calls.Add("spend " + network + " " + currency + " " + amount); }
            /// <summary>
            /// The result code is cast back to int, so a Java-side int 3 shows up as "3".
            /// </summary>
            public void onResult(string transactionId, AMRSDKTrackPurchaseResult responseCode) { Calls.Add("purchase " + transactionId + " " + (int)responseCode); }
        }

        [Fact]
        public void AndroidListenersPassJavaCallsToTheirDelegateOnceOneIsSet()
        {
            var listener = new Listener();
            var gdpr = new AMRGDPRListener();
            var currency = new AMROfferWallSpendVirtualCurrencyListener();
            var purchase = new AMRTrackPurchaseListener();
            // Invoke calls the proxy by method name, the way a Java callback arrives. Before a
            // delegate is set, nothing reaches the listener.
            gdpr.Invoke("isGDPRApplicable", new object[] { true });
            Assert.Empty(listener.Calls);
            gdpr.setDelegateObject(listener);
            currency.setDelegateObject(listener);
            purchase.setDelegateObject(listener);
            gdpr.Invoke("isGDPRApplicable", new object[] { true });
            currency.Invoke("didSpendVirtualCurrency", new object[] { "net", "gold", 2.5 });
            // The int 3 is passed where the delegate expects an AMRSDKTrackPurchaseResult, and the
            // listener records it as 3.
            purchase.Invoke("onResult", new object[] { "t1", 3 });
            Assert.Equal(new[] { "gdpr True", "spend net gold 2.5", "purchase t1 3" }, listener.Calls);
            Assert.Equal("com.amr.unity.ads.UnityGDPRListener", gdpr.javaInterface);
        }
    }
}
