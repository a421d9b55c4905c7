/*
 * Plays the game end to end through the Play and Engine helpers. Each test sets up saved progress
 * and achievements, starts at the logo or the menu, presses by name or sends back and cut input,
 * and moves simulated time on with Engine.Run, Engine.Step or Play.RunUntil. It then checks
 * Play.Look, a text dump of the scene in which nested objects are indented and sprites and texts
 * show as [name] and "text", along with the Play.mLog record of sounds, scene loads and ads and
 * the data read back through Play.Saved and Play.SavedAchievements.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, driven through the scenes that the console host builds.
/// </summary>
public class JobTests
{
    [Fact]
    public void Start_FirstRunSavesDefaultsThenPlaysMenuMusicInSceneMain()
    {
        Play.Start();
        // At 2.4 seconds the logo scene is still up, but the defaults are already saved: eighteen
        // cat slots with only slot 0 owned, no money, sound on and fifteen achievements at 0.
        Engine.Run(2.4f);

        Assert.Equal("SceneLogoNLoading", Application.loadedLevelName);
        CSaveData tSave = Play.Saved();
        Assert.Equal(new[] { 1 }.Concat(new int[17]), tSave.mHaveCats);
        Assert.Equal(0, tSave.mMoney);
        Assert.True(tSave.mIsSound);
        Assert.Equal(new int[15], Play.SavedAchievements().mAchievList);

        // 0.2 more seconds, 2.6 in all, reach SceneMain, and the menu music must be logged just
        // before that scene load.
        Engine.Run(0.2f);
        Assert.Equal("SceneMain", Application.loadedLevelName);
        Assert.Contains("sound BgmMenu\nscene SceneMain", Play.mLog.ToString().Replace("\r", ""));
        Assert.Contains("BgmMenu playing", Play.Look());
    }

    [Fact]
    public void Start_LaterRunLoadsSavesMutesAndPromotesAchievements()
    {
        // Cats 0 and 3 are owned, so the count is 2, and a total score of 250 has moved
        // achievement 0 from state 0 to 1 by the time the menu is up.
        CSaveData tSave = Play.Save(120, 0, 3);
        tSave.mIsSound = false;
        Play.StartAtMenu(tSave, new CAchievementsData { mTotalScore = 250 });

        Assert.Equal(2, CDataManager.GetInst().mSetHaveCatCount);
        Assert.Equal(1, CDataManager.GetInst().mSetAchievList[0]);
        string tScreen = Play.Look();
        Assert.Contains("Money \"120\"", tScreen);
        Assert.Contains("BgmMenu muted", tScreen);
        Assert.Contains("BtnSound [SoundOff]", tScreen);
    }

    [Fact]
    public void ResetProgress_RestartDataSavesTheDefaults()
    {
        Play.Start(Play.Save(500, 0, 1, 2), new CAchievementsData { mTotalScore = 900, mAchievList = Enumerable.Repeat(2, 15).ToArray() });
        Play.Press("RestartData");

        Assert.Equal(0, Play.Saved().mMoney);
        Assert.Equal(1, Play.Saved().mHaveCats.Count(c => c == 1));
        Assert.Equal(0, Play.SavedAchievements().mTotalScore);
        Assert.Equal(new int[15], Play.SavedAchievements().mAchievList);
        Engine.Run(3f);
        Assert.Contains("Money \"0\"", Play.Look());
    }

    /// <summary>
    /// 300 is the draw price: at 300 with unowned cats the red dot shows, one coin less hides it,
    /// and with all eighteen cats owned no amount shows it.
    /// </summary>
    [Theory]
    [InlineData(300, false, true)]
    [InlineData(299, false, false)]
    [InlineData(900, true, false)]
    public void Menu_ShowsMoneyCatPaperRedDotsAndIdleAnimations(int tMoney, bool tAllOwned, bool tRedDot)
    {
        // Owns cats 0 and 4, or all eighteen, and equips cat 4, which the menu shows as
        // Cat4(Clone).
        CSaveData tSave = tAllOwned ? Play.Save(tMoney, Enumerable.Range(0, 18).ToArray()) : Play.Save(tMoney, 0, 4);
        tSave.mCat = 4;
        CAchievementsData tAchievements = new CAchievementsData();
        tAchievements.mAchievList[7] = 1;
        Play.StartAtMenu(tSave, tAchievements);
        Engine.Run(1.1f);

        string tScreen = Play.Look();
        Assert.Contains("Money \"" + tMoney + "\"", tScreen);
        Assert.Matches(@"\n  Cat4\(Clone\) trigger Idle[0-3]\n", tScreen);
        Assert.Contains("Paper0(Clone)", tScreen);
        // The four leading spaces keep AchieveRedDot from matching, since there the spaces are
        // followed by Achieve.
        Assert.Equal(tRedDot, tScreen.Contains("    RedDot"));
        Assert.Contains("AchieveRedDot", tScreen);
        Assert.Contains("BtnSound [SoundOn]", tScreen);
    }

    [Fact]
    public void Round_ATapOnACutPointScoresAndPaysOne()
    {
        Play.StartAtMenu();
        Play.Press("OnClickGameStart");
        Engine.Run(0.3f);

        Assert.Equal(CSceneMain.State.Rolling, Play.Scene().mState);
        Assert.DoesNotContain("BtnGameStart", Play.Look());
        Assert.Contains("sound BgmPlay", Play.mLog.ToString());

        // Play.Cut taps at a cut point, so both the score and the money go from 0 to 1.
        Play.Cut();
        string tScreen = Play.Look();
        Assert.Contains("Score \"1\"", tScreen);
        Assert.Contains("Money \"1\"", tScreen);
        Assert.Contains("CutIcon [Cut1]", tScreen);
        Assert.Contains("CutEffect(Clone)", tScreen);
        Assert.Contains("FlyPaper(Clone)", tScreen);
        Assert.Contains("sound Cut", Play.mLog.ToString());

        Engine.Run(0.3f);
        Assert.Contains("sound Grab", Play.mLog.ToString());
        Assert.Contains("CutIcon [Cut0]", Play.Look());
    }

    [Fact]
    public void GameOver_ShowsScoresAndTheDrawOfferAtExactlyTheDrawPrice()
    {
        // Starting at 299 with only cat 0, the one cut's coin brings money to exactly 300, which
        // must offer the draw button BtnSetB rather than BtnSetA.
        Play.StartAtMenu(Play.Save(299, 0));
        Play.Press("OnClickGameStart");
        Play.Cut();
        // Lets the round end by itself within 20 seconds; the single cut makes 1 the score, the
        // high score and the total score.
        Play.RunUntil(() => Play.Scene().mState == CSceneMain.State.GameOver, 20f);

        string tScreen = Play.Look();
        Assert.Contains("HighScore \"1\"", tScreen);
        Assert.Contains("NowScore \"1\"", tScreen);
        Assert.Contains("BtnSetB", tScreen);
        Assert.DoesNotContain("BtnSetA", tScreen);
        Assert.Matches("Hand[0-4]\\(Clone\\) trigger GameOver", tScreen);
        Assert.Contains("sound GameOver", Play.mLog.ToString());
        Assert.Equal(300, Play.Saved().mMoney);
        Assert.Equal(1, Play.Saved().mHighScore);
        Assert.Equal(1, Play.SavedAchievements().mTotalScore);
        Assert.Equal(1, Play.SavedAchievements().mPlayGameCount);

        Engine.Run(5f);
        Assert.DoesNotContain("Block", Play.Look());
    }

    [Fact]
    public void Interstitial_ShowsOnTheThirdGameOver()
    {
        Play.StartAtMenu();
        // Three rounds, each left through GoHome: the interstitial must not appear before any of
        // them and must appear exactly once after the third.
        for (int i = 1; i <= 3; i++)
        {
            Assert.DoesNotContain("ad interstitial shown", Play.mLog.ToString());
            Play.RoundToGameOver();
            Play.Press("GoHome");
            Engine.Run(0.1f);
        }
        Assert.Single(Regex.Matches(Play.mLog.ToString(), "ad interstitial shown"));
    }

    [Fact]
    public void GoHome_FromGameOverReturnsToTheMenuThroughSceneSpotLoad()
    {
        Play.StartAtMenu();
        Play.RoundToGameOver();
        Play.Press("GoHome");
        // One step passes through SceneSpotLoad and lands in SceneMain, as the two adjacent log
        // lines show; the menu itself is checked after a second step.
        Engine.Step();

        Assert.Contains("scene SceneSpotLoad\nscene SceneMain", Play.mLog.ToString().Replace("\r", ""));
        Engine.Step();
        string tScreen = Play.Look();
        Assert.Contains("BtnGameStart", tScreen);
        Assert.DoesNotContain("GameOverUI", tScreen);
        Assert.Contains("BgmMenu playing", tScreen);
    }

    [Fact]
    public void Pause_FreezesResumesAndGoesHomeWithTheScoreSaved()
    {
        Play.StartAtMenu();
        Play.Press("OnClickGameStart");
        Play.Cut();
        // With timeScale at 0 the stub's deltaTime is 0 too, so the round stands still until it is
        // resumed.
        Play.Press("OnClickPause");

        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("BtnSoundInPause [PauseSoundOn]", Play.Look());
        Play.Press("OnClickSoundInPlay");
        Assert.Contains("BtnSoundInPause [PauseSoundOff]", Play.Look());
        Assert.False(Play.Saved().mIsSound);
        Play.Press("OnClickSoundInPlay");

        Play.Press("OnClickRePlay");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CSceneMain.State.Rolling, Play.Scene().mState);
        Assert.DoesNotContain("PausePopup", Play.Look());

        Play.Press("OnClickPause");
        Play.Press("OnClickPauseGoHome");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Play.SavedAchievements().mTotalScore);
        Engine.Run(0.1f);
        Assert.Contains("BtnGameStart", Play.Look());
    }

    [Fact]
    public void Sound_TogglesFromMenuShopAndAchievementsAndIsSaved()
    {
        Play.StartAtMenu();
        // Sound is toggled from the menu, the shop and the achievements in turn, and each press
        // flips the state left by the one before and saves it at once.
        Play.Press("OnClickSound");
        Assert.Contains("BtnSound [SoundOff]", Play.Look());
        Assert.Contains("BgmMenu muted", Play.Look());
        Assert.False(Play.Saved().mIsSound);

        Play.Press("OnClickShop");
        Engine.Step();
        Assert.Contains("BtnSound [SoundOff]", Play.Look());
        Play.Press("OnClickSound");
        Assert.Contains("BtnSound [SoundOn]", Play.Look());
        Assert.True(Play.Saved().mIsSound);

        Play.Press("OnClickBackScene");
        Play.Press("OnClickAchieve");
        Engine.Step();
        Play.Press("OnClickSound");
        Assert.Contains("BtnSound [SoundOff]", Play.Look());
        Assert.False(Play.Saved().mIsSound);
    }

    [Fact]
    public void Gift_ARewardedAdPaysFiftyAndTheNextRunShowsIt()
    {
        Play.StartAtMenu();
        Play.Press("OnClickGift");

        Assert.Contains("ad rewardedVideo watched", Play.mLog.ToString());
        Assert.Contains("Money \"50\"", Play.Look());
        Assert.Equal(50, Play.Saved().mMoney);
        Assert.Equal(50, Play.SavedAchievements().mTotalMoney);

        Play.Restart();
        Engine.Run(3f);
        Assert.Contains("Money \"50\"", Play.Look());
    }

    [Fact]
    public void Quit_BackOpensThePopupNoHidesItYesQuits()
    {
        Play.StartAtMenu();
        Play.Back();
        Assert.Contains("QuitPopup", Play.Look());
        Play.Press("OnClickGameQuitNo");
        Assert.DoesNotContain("QuitPopup", Play.Look());

        Play.Back();
        Play.Press("OnClickGameQuitYes");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void Shop_BrowsesEquipsAndBuysCats()
    {
        // Owns cats 0 and 2; the shop opens on cat 0, shown with Background0 and as equipped.
        Play.StartAtMenu(Play.Save(0, 0, 2));
        Play.Press("OnClickShop");
        Engine.Step();
        Assert.Contains("Background [Background0]", Play.Look());
        Assert.Contains("BtnEquipped", Play.Look());

        // Cat 1 is not owned, so it has a Locked child and no equip button; the check for BtnEquip
        // also rules out BtnEquipped, which begins with it.
        Play.Press("OnClickNextCat");
        string tScreen = Play.Look();
        Assert.Contains("Cat1(Clone)\n    Locked(Clone)", tScreen.Replace("\r", ""));
        Assert.Contains("Background [Background1]", tScreen);
        Assert.DoesNotContain("BtnEquip", tScreen);

        // Cat 2 is owned but not equipped; the newline after BtnEquip keeps BtnEquipped from
        // matching.
        Play.Press("OnClickNextCat");
        Assert.Contains("BtnEquip\n", Play.Look());
        Play.Press("OnClickSettingCatBtn");
        Assert.Equal(2, Play.Saved().mCat);

        // Three steps back from cat 2 pass cats 1 and 0 and wrap round to 17, the last of the
        // eighteen.
        Play.Press("OnClickBackCat");
        Play.Press("OnClickBackCat");
        Play.Press("OnClickBackCat");
        Assert.Contains("Cat17(Clone)", Play.Look());
        Play.Press("OnClickCatBuyBtn");
        Assert.Equal(1, Play.Saved().mHaveCats[17]);
        Assert.Equal(17, Play.Saved().mCat);
        Assert.DoesNotContain("Locked", Play.Look());

        Play.Press("OnClickNotBuyCatBtn");
        Assert.Contains("NotBuyMessage", Play.Look());
        Engine.Run(2.1f);
        Assert.DoesNotContain("NotBuyMessage", Play.Look());

        Play.Back();
        Engine.Step();
        Assert.Contains("Cat17(Clone)", Play.Look());
        Assert.Equal("SceneMain", Application.loadedLevelName);
    }

    [Fact]
    public void Gacha_DrawsAnUnownedCatWithTheBoxSoundsAndCloses()
    {
        // 300 pays for exactly one draw, so afterwards money is 0 and two cats are owned.
        Play.StartAtMenu(Play.Save(300, 0));
        Play.Press("OnClickShop");
        Engine.Step();
        Assert.Contains("BtnDraw", Play.Look());

        Play.Press("OnClickOpenCatGachaUI");
        Play.Press("OnClickRandomDrawCat");
        int tCat = CDataManager.GetInst().mSetCat;
        Assert.NotEqual(0, tCat);
        Assert.Equal(0, Play.Saved().mMoney);
        Assert.Equal(2, Play.Saved().mHaveCats.Count(c => c == 1));
        Assert.DoesNotContain("BtnDraw", Play.Look());

        Play.Press("OnClickRandomDrawCat");
        Assert.Equal(0, CDataManager.GetInst().mSetMoney);
        Assert.Equal(tCat, CDataManager.GetInst().mSetCat);

        Engine.Run(1.1f);
        Assert.Contains("sound GachaBox\nsound GachaJump\nsound GachaCat", Play.mLog.ToString().Replace("\r", ""));
        Assert.Contains("WonCat" + tCat + " [Cat" + tCat + "]", Play.Look());

        Play.Press("ResetSetting");
        Assert.DoesNotContain("GachaUI", Play.Look());
        Assert.Contains("BtnCantDraw", Play.Look());
    }

    [Fact]
    public async Task Gacha_DrawsTheLastCatThenNoMore()
    {
        // With cats 0 to 16 owned and 600 money, two draws' worth, the first draw can only give
        // cat 17 and leaves 300.
        Play.StartAtMenu(Play.Save(600, Enumerable.Range(0, 17).ToArray()));
        Play.Press("OnClickShop");
        Engine.Step();
        Play.Press("OnClickOpenCatGachaUI");
        Play.Press("OnClickRandomDrawCat");
        Assert.Equal(17, CDataManager.GetInst().mSetCat);
        Assert.DoesNotContain("BtnDraw", Play.Look());

        // With every cat owned, WaitAsync throws TimeoutException after 5 seconds, so a press that
        // never returns fails the test instead of hanging the run; the 300 must stay unspent.
        await Task.Run(() => Play.Press("OnClickRandomDrawCat")).WaitAsync(System.TimeSpan.FromSeconds(5));
        Assert.Equal(300, Play.Saved().mMoney);
    }

    [Fact]
    public void Achievements_ShowStatesAPopupAndPayOnClaim()
    {
        // A total score of 250 reaches achievement 0 but not achievement 1, whose popup shows 250
        // of 1000 and a bar filled to 250 / 1000 = 0.25; achievement 14 starts in state 1.
        CAchievementsData tAchievements = new CAchievementsData { mTotalScore = 250 };
        tAchievements.mAchievList[14] = 1;
        Play.StartAtMenu(Play.Save(0, 0), tAchievements);
        Play.Press("OnClickAchieve");
        Engine.Step();
        Assert.Contains("Achieve0_1", Play.Look());
        Assert.Contains("Achieve1_0", Play.Look());
        Assert.DoesNotContain("Achieve14_0", Play.Look());

        Play.Press("Popup1");
        string tScreen = Play.Look();
        Assert.Contains("Title \"CUTTING   TOILET PAPER MORE\"", tScreen);
        Assert.Contains("Min \"250\"", tScreen);
        Assert.Contains("Max \"1000\"", tScreen);
        Assert.Contains("Bar [Bar] fill 0.25", tScreen);
        Play.Press("ClosedPopUp");
        Assert.DoesNotContain("PopUp", Play.Look());

        // Claiming achievement 0 pays 100 into both the money and the money total and moves it to
        // state 2.
        Play.Press("Complete0");
        Assert.Contains("Money \"100\"", Play.Look());
        Assert.Contains("Achieve0_2", Play.Look());
        Assert.Equal(100, Play.Saved().mMoney);
        Assert.Equal(2, Play.SavedAchievements().mAchievList[0]);
        Assert.Equal(100, Play.SavedAchievements().mTotalMoney);

        Play.Press("Complete14");
        Assert.Contains("Achieve14_2", Play.Look());
        Assert.DoesNotContain("Achieve14_1", Play.Look());

        Play.Back();
        Engine.Step();
        Assert.Equal("SceneMain", Application.loadedLevelName);
    }
}
