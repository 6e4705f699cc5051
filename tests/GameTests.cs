/*
 * Drives the game end to end with scripted input and checks its state after each step. Each test
 * calls Start, optionally with an inspector tweak and PlayerPrefs pairs that seed saved progress,
 * then passes Do action strings such as taps, swipes, releases, trigger entries, hits, timed
 * waits, sent messages and ad results; Do returns a Play, so calls chain. Assertions read the
 * current manager through Gm, saved progress through PlayerPrefs and output through Logged. Some
 * tests keep an old Gm to show that a scene reload replaced it.
 */
using System;
using System.Linq;
using Ixmerel.Common;
using Ixmerel.Common.Interfaces;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Four enemy-block hits in a row; after a release this wins a stage.
        /// </summary>
        static readonly string[] BreakEnemyBlocks = { "hit EnemyCup", "hit EnemyCup", "hit EnemyCup", "hit EnemyCup" };
        /// <summary>
        /// The enemy catches the disc and waits 0.6 s, past the half-second hold that
        /// EnemyCatchesAndThrowsBackAfterHalfASecond checks, so the disc is flying back and can
        /// break player blocks.
        /// </summary>
        static readonly string[] EnemyThrowsBack = { "release", "enter Col", "enter Enemy", "wait 0.6" };
        /// <summary>
        /// Three player-block hits; once the enemy has thrown, this loses the stage.
        /// </summary>
        static readonly string[] BreakPlayerBlocks = { "hit PlayerCup", "hit PlayerCup", "hit PlayerCup" };

        /// <summary>
        /// Index of the first active LevelDesign entry, or -1 if none is active.
        /// </summary>
        static int ActiveDesign() { return Array.FindIndex(Gm.LevelDesign, d => d.activeSelf); }

        /// <summary>
        /// Enemy names in list order; the "(Clone)" suffix of spawned copies shows which prefab
        /// each came from.
        /// </summary>
        static string[] Enemies() { return Gm.enemylist.Select(e => e.name).ToArray(); }

        [Fact]
        public void FirstLaunchSeedsLevelOneStageZero()
        {
            // With no saved progress, Start seeds Level 1, Bolum 0 and AnaLevel 1 and builds
            // design 1 with one Enemy1 on the regular floor.
            Start();
            Assert.Equal((1, 0, 1), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Bolum"), PlayerPrefs.GetInt("AnaLevel")));
            Assert.Equal(1, ActiveDesign());
            Assert.Equal(new[] { "Enemy1(Clone)" }, Enemies());
            Assert.False(Gm.zeminsekilboss.activeSelf);
        }

        [Fact]
        public void FixedLevelsUseTheirOwnDesignAndEnemies()
        {
            // A fixed level: Level 6 selects design 6 and spawns two Enemy2 copies.
            Start(null, ("Level", 6), ("AnaLevel", 2));
            Assert.Equal(6, ActiveDesign());
            Assert.Equal(new[] { "Enemy2(Clone)", "Enemy2(Clone)" }, Enemies());
        }

        [Fact]
        public void RandomLayoutAboveLevelNineIsDrawnOnceAndRebuiltOnReload()
        {
            // Above level nine the layout is drawn at random; the draw is kept by setting
            // haritaset to 1 and saving the design under a key built from Bolum, here
            // Bolum_Design_1.
            Start(null, ("Level", 10), ("AnaLevel", 4), ("Bolum", 1));
            var design = ActiveDesign();
            var enemies = Enemies();
            Assert.Equal(1, PlayerPrefs.GetInt("haritaset"));
            Assert.Equal(PlayerPrefs.GetInt("Bolum_Design_1"), design);
            // Reloading scene 0 and running two frames must rebuild the same design and enemies
            // from the saved draw.
            Engine.Run(() => Application.LoadLevel(0));
            new Play().Runner.Frames(2);
            Assert.Equal(design, ActiveDesign());
            Assert.Equal(enemies, Enemies());
        }

        [Fact]
        public void BossStageWithKbossShowsBossFloorAndSmallEnemies()
        {
            // Bolum 2 on AnaLevel 3 is a boss stage: the boss floor replaces every regular floor
            // and three SmallBoss copies spawn.
            Start(null, ("Level", 9), ("AnaLevel", 3), ("Bolum", 2));
            Assert.True(Gm.zeminsekilboss.activeSelf);
            Assert.All(Gm.zeminsekil, z => Assert.False(z.activeSelf));
            Assert.Equal(Enumerable.Repeat("SmallBoss(Clone)", 3), Enemies());
        }

        [Fact]
        public void DemoModeBuildsFromTheInspectorSettings()
        {
            // In demo mode the inspector fields build the stage: KaleKupNo 3 picks design 3,
            // Position_Enemy_No_2 4 adds Enemy4 after Enemy1, and engelNo 1 shows obstacle 1.
            Start(b => b.Inspector = gm => { gm.demo = true; gm.KaleKupNo = 3; gm.Position_Enemy_No_2 = 4; gm.Engeller = true; gm.engelNo = 1; });
            Assert.Equal(3, ActiveDesign());
            Assert.Equal(new[] { "Enemy1(Clone)", "Enemy4(Clone)" }, Enemies());
            Assert.True(Gm.Engel[1].activeSelf);
        }

        [Fact]
        public void MenuShowsTheLevelAndTheFirstTapStartsStageZero()
        {
            var play = Start();
            Assert.Equal("LEVEL 1", Gm.LevelText.text);
            Assert.True(Gm.anamenu.activeSelf);
            Assert.False(Gm.carpilar[0].activeSelf);
            Assert.False(Gm.oyunbasladi);
            play.Do("tap");
            Assert.True(Gm.oyunbasladi);
            Assert.False(Gm.anamenu.activeSelf);
        }

        [Fact]
        public void LaterStageStartsAfterTheCameraIntroOrAtOnceAfterRevive()
        {
            // Bolum 1 skips the menu and shows carpilar[0] but not carpilar[1].
            var play = Start(null, ("Level", 2), ("Bolum", 1));
            Assert.True(Gm.carpilar[0].activeSelf);
            Assert.False(Gm.carpilar[1].activeSelf);
            Assert.False(Gm.anamenu.activeSelf);
            // Play starts without a tap between 2.3 and 2.5 s after the start, when the camera
            // intro ends.
            play.Do("wait 2.3");
            Assert.False(Gm.oyunbasladi);
            play.Do("wait 0.2");
            Assert.True(Gm.oyunbasladi);

            // A saved Continue of 1 starts play at once and is cleared to 0, so it holds for one
            // load only.
            Start(null, ("Level", 2), ("Bolum", 1), ("Continue", 1));
            Assert.True(Gm.oyunbasladi);
            Assert.Equal(0, PlayerPrefs.GetInt("Continue"));
        }

        [Fact]
        public void SwipeMovesPlayerAndAimWithinTheirLimits()
        {
            // A small swipe right leaves the player strictly between 0 and MaxX, with the aim
            // further right than the player.
            var play = Start().Do("tap", "press 0.5", "move 0.55");
            var player = Gm.Player.transform.position.x;
            Assert.InRange(player, 0.01f, Gm.MaxX - 0.01f);
            Assert.True(Gm.lookatpos.transform.position.x > player);
            // Larger swipes clamp the player at MaxX and the aim at twice that.
            play.Do("move 1", "move 0.5", "move 1", "wait 0.5");
            Assert.Equal(Gm.MaxX, Gm.Player.transform.position.x);
            Assert.Equal(Gm.MaxX * 2, Gm.lookatpos.transform.position.x);
        }

        [Fact]
        public void ReleaseThrowsTowardTheAimAndSendsAnEnemyToTheRayPoint()
        {
            // The release throws the disc at speed 5 toward the aim, with positive x and z.
            var play = Start().Do("tap", "press 0.5", "move 0.55", "release");
            var disc = Gm.Frizbi.GetComponent<Rigidbody>().velocity;
            Assert.True(Gm.FrizbiAtildi && Gm.playeratti && Gm.Hitvar);
            Assert.Equal(5f, disc.magnitude, 3);
            Assert.True(disc.z > 0 && disc.x > 0);
            Assert.True(Gm.hitX > Gm.Player.transform.position.x);
            var enemy = Gm.enemylist[0].transform;
            var before = enemy.position.x;
            // The ray hit lies right of the player, and within 0.3 s the first enemy moves right
            // toward it.
            play.Do("wait 0.3");
            Assert.True(enemy.position.x > before);
        }

        [Fact]
        public void ReleaseWithinTheWindowAfterACatchIsAFastThrow()
        {
            // Releasing right after the catch is a fast throw: the speed effect plays, Gir is set
            // and a medium haptic follows 0.2 s later.
            var play = Start().Do("tap", "release", "enter Col", "enter Player", "release");
            Assert.True(Gm.hizliatis);
            Assert.True(Gm.hizeffect.GetComponent<ParticleSystem>().isPlaying);
            Assert.True(Gm.perfectAnim.GetBool("Gir"));
            play.Do("wait 0.2");
            Assert.True(Logged("[Haptics] ImpactMedium"));

            // Waiting 0.5 s after the catch gives a normal throw, so the fast window is under half
            // a second.
            Start().Do("tap", "release", "enter Col", "enter Player", "wait 0.5", "release");
            Assert.True(Gm.FrizbiAtildi);
            Assert.False(Gm.hizeffect.GetComponent<ParticleSystem>().isPlaying);
            Assert.False(Gm.perfectAnim.GetBool("Gir"));
        }

        [Fact]
        public void EnemyBlockBreaksOnThePlayersThrow()
        {
            // One hit leaves 2 of 3 enemy blocks, shows a happy emoji and tints the explosion
            // material with the enemy block color.
            Start().Do("tap", "release", "hit EnemyCup");
            Assert.Equal(2, Standing("EnemyCup"));
            Assert.Contains(Gm.emojiAlani.sprite, Gm.mutluEmoji);
            Assert.NotNull(Find("ColorExplosion(Clone)"));
            Assert.Equal(Gm.enemycubemat.color, Gm.patlamamat.color);
        }

        [Fact]
        public void CrackedBlockTakesTwoHits()
        {
            // A cracked block survives its first hit and breaks on the second.
            var play = Start().Do("tap", "release", "hit enemykirik");
            Assert.Equal(3, Standing("EnemyCup"));
            Assert.Null(Find("crack"));
            play.Do("hit enemy");
            Assert.Equal(2, Standing("EnemyCup"));
        }

        [Fact]
        public void PlayerBlockBreaksOnlyOnTheEnemysThrow()
        {
            // The player's own throw only leaves a contact effect; after the enemy throws back,
            // the same hit breaks a block and shows a sad emoji.
            var play = Start().Do("tap", "release", "hit PlayerCup");
            Assert.Equal(3, Standing("PlayerCup"));
            Assert.NotNull(Find("ContactEffect(Clone)"));
            play.Do("enter Col", "enter Enemy", "wait 0.6", "hit PlayerCup");
            Assert.Equal(2, Standing("PlayerCup"));
            Assert.Contains(Gm.emojiAlani.sprite, Gm.uzgunEmoji);
        }

        [Fact]
        public void ObstaclePlaysItsAnimationOnAHit()
        {
            // With engelNo unset, obstacle 0 is expected in play; a hit sets its Action bool.
            Start(b => b.Inspector = gm => { gm.demo = true; gm.Engeller = true; }).Do("tap", "release", "hit Engel");
            Assert.True(Gm.Engel[0].GetComponent<Animator>().GetBool("Action"));
        }

        [Fact]
        public void DiscReturnsToThePlayerAndGoesHotOnArrival()
        {
            // The disc reaching the player within 0.3 s ends the throw, turns hot and logs a light
            // haptic.
            Start().Do("tap", "release", "enter Col", "enter Player", "wait 0.3");
            Assert.False(Gm.FrizbiAtildi);
            Assert.Equal(Gm.frizbihotcolor, Gm.frizbimesh.material.color);
            Assert.True(Logged("[Haptics] ImpactLight"));
        }

        [Fact]
        public void EnemyCatchesAndThrowsBackAfterHalfASecond()
        {
            // At 0.4 s the enemy still holds the disc; by 0.6 s it has thrown it back with
            // negative z.
            var play = Start().Do("tap", "release", "enter Col", "enter Enemy", "wait 0.4");
            Assert.True(Gm.frizbydusmanda);
            Assert.False(Gm.enemyatti);
            play.Do("wait 0.2");
            Assert.True(Gm.enemyatti);
            Assert.False(Gm.frizbydusmanda);
            Assert.True(Gm.Frizbi.GetComponent<Rigidbody>().velocity.z < 0);
            Assert.Equal(Gm.EnemyPos[0].position + new Vector3(0f, 0.5f, 0.25f), Gm.enemylist[0].tasimabone.position);
        }

        [Fact]
        public void FastThrowKnocksAnEnemyAwayAndANewOneTakesItsSlot()
        {
            // Entering the enemy on a fast throw drops it from the list at once and flags it git.
            var play = Start().Do("tap", "release", "enter Col", "enter Player", "release", "enter Col");
            var knocked = Gm.enemylist[0];
            play.Do("enter Enemy");
            Assert.Empty(Gm.enemylist);
            Assert.True(knocked.git);
            // After 2.1 s the knocked enemy is destroyed and a new one stands at slot 0.
            play.Do("wait 2.1");
            Assert.True(knocked == null);
            Assert.Single(Gm.enemylist);
            Assert.Equal(Gm.EnemyPos[0].position, Gm.enemylist[0].transform.position);

            // Demo with kucukEnemy on Bolum 2 waits out the 2.5 s intro instead of tapping; after
            // one knock-out three small enemies remain.
            Start(b => b.Inspector = gm => { gm.demo = true; gm.kucukEnemy = true; }, ("Bolum", 2)).Do("wait 2.5", "release", "enter Col", "enter Player", "release", "enter Col", "enter Enemy", "wait 2.1");
            Assert.Equal(3, Gm.enemylist.Count);
        }

        [Fact]
        public void EnemiesWanderAcrossTheirSide()
        {
            var play = Start();
            var enemy = Gm.enemylist[0].transform;
            // Six samples 0.5 s apart must give over three distinct x values, all within ±1.5.
            var xs = Enumerable.Range(0, 6).Select(_ => { play.Do("wait 0.5"); return enemy.position.x; }).ToList();
            Assert.True(xs.Distinct().Count() > 3);
            Assert.All(xs, x => Assert.InRange(x, -1.5f, 1.5f));
        }

        [Fact]
        public void WinningAStageShowsTheBannerAdvancesAndReloads()
        {
            // Winning Level 1, stage 0 shows the banner and confetti and saves Bolum 1, Level 2.
            var play = Start().Do("tap", "release").Do(BreakEnemyBlocks);
            var won = Gm;
            Assert.True(Gm.WimIMG.activeSelf);
            Assert.True(Gm.confeti.isPlaying);
            Assert.Equal((1, 2), (PlayerPrefs.GetInt("Bolum"), PlayerPrefs.GetInt("Level")));
            Assert.True(Logged("[Adjust] event 2xytjd"));
            // The progression line names the level and stage before the win, here 1:0.
            Assert.True(Logged("[GameAnalytics] progression Complete 1:0:LevelComplete"));
            // 2.1 s later a new manager builds design 2 for Level 2.
            play.Do("wait 2.1");
            Assert.NotSame(won, Gm);
            Assert.Equal(2, ActiveDesign());
            Assert.True(Gm.carpilar[0].activeSelf);
        }

        [Fact]
        public void WinningTheThirdStageAdvancesTheLevelAndWrapsPropsAndFloor()
        {
            // Winning Bolum 2 wraps it to 0, raises AnaLevel to 2 and Level to 4, and wraps Props
            // and ZeminSekil from 2 to 0.
            Start(null, ("Level", 3), ("Bolum", 2), ("AnaLevel", 1), ("Props", 2), ("ZeminSekil", 2)).Do("wait 2.5", "release").Do(BreakEnemyBlocks);
            Assert.True(Gm.LevelpassedIMG.activeSelf);
            Assert.Equal((0, 2, 4), (PlayerPrefs.GetInt("Bolum"), PlayerPrefs.GetInt("AnaLevel"), PlayerPrefs.GetInt("Level")));
            Assert.Equal((0, 0), (PlayerPrefs.GetInt("Props"), PlayerPrefs.GetInt("ZeminSekil")));
            // This event line is absent here but logged for the win at Level 13, AnaLevel 5.
            Assert.False(Logged("[Adjust] event bx2chf"));

            Start(null, ("Level", 13), ("Bolum", 0), ("AnaLevel", 5)).Do("tap", "release").Do(BreakEnemyBlocks);
            Assert.True(Logged("[Adjust] event bx2chf"));
        }

        [Fact]
        public void InterstitialShowsOnEveryThirdWinFromLevelSix()
        {
            // From Level 6 with AdSay 1, the first win raises AdSay to 2 without an interstitial.
            var play = Start(null, ("Level", 6), ("AnaLevel", 2), ("AdSay", 1)).Do("wait 3.1", "tap", "release").Do(BreakEnemyBlocks).Do("wait 2.1");
            Assert.Equal(2, PlayerPrefs.GetInt("AdSay"));
            Assert.False(Logged("[AMR] interstitial on screen"));
            // The second win shows it and resets AdSay to 0; skipping reloads within 0.4 s.
            play.Do("wait 2.5", "release").Do(BreakEnemyBlocks).Do("wait 3");
            Assert.True(Logged("[AMR] interstitial on screen"));
            Assert.Equal(0, PlayerPrefs.GetInt("AdSay"));
            var shown = Gm;
            play.Do("ad skip", "wait 0.4");
            Assert.NotSame(shown, Gm);
            Assert.True(Logged("[GameAnalytics] design Ad:Interstitial:Success:Dismiss"));
        }

        [Fact]
        public void LossWithoutARewardedAdRollsBackToStageZeroAndReloads()
        {
            // Continue 1 starts play at once, without the 3.1 s wait the revive tests use, and
            // this loss offers no revive.
            var play = Start(null, ("Level", 5), ("Bolum", 2), ("AnaLevel", 2), ("Continue", 1)).Do(EnemyThrowsBack).Do(BreakPlayerBlocks);
            Assert.True(Gm.LoseIMG.activeSelf);
            Assert.False(Gm.ReviveCanvas.activeSelf);
            // A loss moves Level back by the stages played: 5 − 2 gives Level 3 at Bolum 0, while
            // the fail line still names 5:2.
            Assert.Equal((3, 0), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Bolum")));
            Assert.True(Logged("[GameAnalytics] progression Fail 5:2:LevelFail"));
            var lost = Gm;
            play.Do("wait 2.1");
            Assert.NotSame(lost, Gm);
            Assert.True(Gm.anamenu.activeSelf);
        }

        [Fact]
        public void LossOffersOneReviveWhenARewardedAdIsReady()
        {
            // With a rewarded ad ready, the loss opens the revive canvas, pauses play and saves
            // SecondChance 1.
            var play = Start().Do("wait 3.1", "tap").Do(EnemyThrowsBack).Do(BreakPlayerBlocks);
            Assert.True(Gm.ReviveCanvas.activeSelf);
            Assert.False(Gm.LoseIMG.activeSelf);
            Assert.False(Gm.oyunaktif);
            Assert.Equal(1, PlayerPrefs.GetInt("SecondChance"));
            Assert.False(Gm.nothanksBTN.activeSelf);
            // The decline button appears after 2.1 s; the figures fit a 10 s countdown: 10 − 2.1
            // leaves 7.9 s, shown as 7 with fill 0.79.
            play.Do("wait 2.1");
            Assert.True(Gm.nothanksBTN.activeSelf);
            Assert.Equal("7", Gm.revivecounttext.text);
            Assert.Equal(0.79f, Gm.timer.fillAmount, 2);
        }

        [Fact]
        public void InterstitialAfterALossFromLevelSixOnlyWhenNoReviveWasOffered()
        {
            var play = Start(null, ("Level", 7), ("AnaLevel", 3)).Do("wait 3.1", "tap").Do(EnemyThrowsBack).Do(BreakPlayerBlocks);
            // Declining the revive brings no interstitial and clears SecondChance.
            play.Do("send GameManager NoThanksButton", "wait 2.1");
            Assert.False(Logged("[AMR] interstitial on screen"));
            Assert.Equal(0, PlayerPrefs.GetInt("SecondChance"));

            // After the rewarded ad is shown directly, the next loss offers no revive and the
            // interstitial appears within 1.6 s.
            IxmerelGameManager.Instance.AdManager.ShowRewardedAd("ExtraLife");
            play.Do("tap").Do(EnemyThrowsBack).Do(BreakPlayerBlocks).Do("wait 1.6");
            Assert.False(Gm.ReviveCanvas.activeSelf);
            Assert.True(Logged("[AMR] interstitial on screen"));
        }

        Play RevivePending()
        {
            // Loses Level 2, stage 1 after waiting past the intro and presses revive, leaving the
            // ad result to the caller.
            return Start(null, ("Level", 2), ("Bolum", 1)).Do("wait 3.1").Do(EnemyThrowsBack).Do(BreakPlayerBlocks).Do("send GameManager ReviveButton");
        }

        [Fact]
        public void WatchedRewardedAdRevivesIntoTheSameStage()
        {
            var play = RevivePending();
            var lost = Gm;
            // Watching reloads into the same stage, already started, with all 3 player blocks
            // back.
            play.Do("ad watch", "wait 0.4");
            Assert.NotSame(lost, Gm);
            Assert.True(Gm.oyunbasladi);
            Assert.Equal((2, 1), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Bolum")));
            Assert.Equal(3, Standing("PlayerCup"));
            // A second loss goes straight to the lose banner.
            play.Do(EnemyThrowsBack).Do(BreakPlayerBlocks);
            Assert.True(Gm.LoseIMG.activeSelf);
        }

        [Fact]
        public void SkippedAdOrCountdownEndMeansTheLoss()
        {
            // Skipping counts as the loss: 2 − 1 gives Level 1 at Bolum 0.
            RevivePending().Do("ad skip", "wait 0.4");
            Assert.True(Gm.LoseIMG.activeSelf);
            Assert.Equal((1, 0), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Bolum")));

            // At 9.9 s the countdown has not ended; 0.2 s more passes 10 s and the loss shows.
            Start().Do("wait 3.1", "tap").Do(EnemyThrowsBack).Do(BreakPlayerBlocks).Do("wait 9.9");
            Assert.False(Gm.LoseIMG.activeSelf);
            new Play().Do("wait 0.2");
            Assert.True(Gm.LoseIMG.activeSelf);
            Assert.False(Gm.ReviveCanvas.activeSelf);
        }

        [Fact]
        public void RKeyWipesProgressAndReloads()
        {
            // The R key resets to Level 1, Bolum 0 and reloads to design 1 on the menu.
            Start(null, ("Level", 5), ("AnaLevel", 2), ("Bolum", 1)).Do("key R");
            Assert.Equal((1, 0), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Bolum")));
            Assert.Equal(1, ActiveDesign());
            Assert.True(Gm.anamenu.activeSelf);
        }

        [Fact]
        public void AnimationEventsHideTheEmojiAndThePerfectBanner()
        {
            // Animation events arrive as sent messages; Kapat on Emoji hides the emoji.
            var play = Start().Do("tap", "release", "hit EnemyCup", "send Emoji Kapat");
            Assert.False(Gm.emojiAlani.gameObject.activeSelf);
            play.Do("enter Col", "enter Player", "release", "send Perfect PerfectAnimKapat", "wait 0.4");
            // Gir stays set 0.4 s after PerfectAnimKapat and is cleared by 0.55 s.
            Assert.True(Gm.perfectAnim.GetBool("Gir"));
            play.Do("wait 0.15");
            Assert.False(Gm.perfectAnim.GetBool("Gir"));
        }

        [Fact]
        public void EffectRestartsItsParticlesAFrameAfterItIsEnabled()
        {
            var play = Start();
            Engine.Run(() => Gm.PatlamaCik(Vector3.zero, Color.red, 0f));
            var sparks = Find("Sparks").GetComponent<ParticleSystem>();
            // The spawned Sparks system neither emits nor plays until one frame passes.
            Assert.False(sparks.enableEmission || sparks.isPlaying);
            play.Runner.Frames(1);
            Assert.True(sparks.enableEmission && sparks.isPlaying);
        }

        [Fact]
        public void GameControllerKeepsOneInstanceAndReadsItsEvents()
        {
            var play = Start();
            var first = GameController.Instance;
            GameObject second = null;
            Engine.Run(() => second = new GameObject("Second"));
            Engine.Run(() => second.AddComponent<GameController>());
            play.Runner.Frames(1);
            // The second GameController is destroyed after a frame and the first stays the
            // instance.
            Assert.True(second == null);
            Assert.Same(first, GameController.Instance);

            var events = IxmerelGameManager.Instance.GameEventManager;
            events.DispatchGameEvent(GameEventType.OnLevelProgress);
            Assert.True(Logged("Level Progression Event Fired."));
            // The core event handler reads its first argument as a number: "1" passes, "B" throws
            // FormatException and an empty array IndexOutOfRangeException, both reaching the
            // caller.
            events.DispatchGameEvent(GameEventType.OnCoreGameEvent, new[] { "1" });
            Assert.Throws<FormatException>(() => events.DispatchGameEvent(GameEventType.OnCoreGameEvent, new[] { "B" }));
            Assert.Throws<IndexOutOfRangeException>(() => events.DispatchGameEvent(GameEventType.OnCoreGameEvent, new string[0]));
        }
    }
}
