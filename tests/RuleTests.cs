/*
 * Checks the game's rules by calling the data manager, sound, note maker and scene methods
 * directly and reading back fields, saved prefs or the text that Play.Look renders. Most tests
 * first start the game through Play so the scene objects exist, and every test shares static
 * singletons, so they run one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, related cases grouped.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData(0, 250)]
    [InlineData(1, 1000)]
    [InlineData(2, 2500)]
    [InlineData(3, 5)]
    [InlineData(4, 10)]
    [InlineData(5, 18)]
    [InlineData(6, 10)]
    [InlineData(7, 100)]
    [InlineData(8, 1000)]
    [InlineData(9, 1000)]
    [InlineData(10, 2500)]
    [InlineData(11, 7777)]
    [InlineData(12, 30)]
    [InlineData(13, 100)]
    [InlineData(14, 1)]
    public void AchieveChecks_MoveASlotToOneAtItsGoalAndNeverOffTwo(int tSlot, int tGoal)
    {
        CDataManager tData = CDataManager.GetInst();
        // Slots come in groups tied to one counter: 0–2 total score, 3–5 cats owned, 6–8 games
        // played, 9–11 total money, 12–13 high score, 14 cleared ads; slot 7 with goal 100 sets
        // the games-played count.
        Action<int> tSetCounter = tSlot < 3 ? v => tData.mSetTotalScore = v
            : tSlot < 6 ? v => tData.mSetHaveCatCount = v
            : tSlot < 9 ? v => tData.mSetPlayGameCount = v
            : tSlot < 12 ? v => tData.mSetTotalMoney = v
            : tSlot < 14 ? v => tData.mSetHighScore = v
            : v => tData.mSetClearAdv = v;
        // A fresh 15-entry list set to defaults, so the slot starts unclaimed whatever an earlier
        // test left in the singleton.
        tData.mSetAchievList = new int[15];
        tData.SetDefaultAchiev();
        tData.mSetHaveCatCount = 0;
        tData.mSetHighScore = 0;

        tSetCounter(tGoal - 1);
        tData.AllAchieveCheck();
        Assert.Equal(0, tData.mSetAchievList[tSlot]);

        tSetCounter(tGoal);
        tData.AllAchieveCheck();
        Assert.Equal(1, tData.mSetAchievList[tSlot]);

        // A claimed slot (2) must stay 2 on a later check, even with its counter still at the
        // goal.
        tData.mSetAchievList[tSlot] = 2;
        tData.AllAchieveCheck();
        Assert.Equal(2, tData.mSetAchievList[tSlot]);
    }

    [Fact]
    public void SaveAndLoad_RecountOwnedCatsFromTheArray()
    {
        // Started on empty prefs, so SaveData writes into a clean "MySetting".
        Play.Start();
        CDataManager tData = CDataManager.GetInst();
        tData.mHaveCats = new int[18];
        tData.mHaveCats[0] = tData.mHaveCats[5] = tData.mHaveCats[9] = 1;
        tData.mHaveCats[3] = 2;
        tData.mSetHaveCatCount = 17;
        tData.SaveData();
        // Only entries equal to 1 count: 0, 5 and 9 do, index 3 holding 2 does not, and the stale
        // 17 is ignored, giving 3.
        Assert.Equal(3, Play.Saved().mHaveCatCount);

        CSaveData tSave = Play.Save(0, 0, 1, 2, 3);
        tSave.mHaveCatCount = 1;
        PlayerPrefs.SetString("MySetting", JsonUtility.ToJson(tSave));
        // Loading recounts four owned cats and ignores the stored count of 1.
        tData.LoadData();
        Assert.Equal(4, tData.mSetHaveCatCount);

        // Defaults own only cat 0 of 18, with a count of 1.
        tData.SetDefaultData();
        Assert.Equal(new[] { 1 }.Concat(new int[17]), tData.mHaveCats);
        Assert.Equal(1, tData.mSetHaveCatCount);
    }

    [Theory]
    [InlineData(0, 0.8f, 1.6f, 0, 0, 150, 299)]
    [InlineData(7, 0.8f, 1.6f, 0, 1, 150, 299)]
    [InlineData(8, 0.8f, 1.6f, 0, 1, 170, 349)]
    [InlineData(10, 0.6f, 1.2f, 0, 1, 170, 349)]
    [InlineData(15, 0.6f, 1.2f, 1, 2, 220, 399)]
    [InlineData(20, 0.5f, 1.0f, 1, 2, 220, 399)]
    [InlineData(25, 0.5f, 1.0f, 1, 2, 300, 419)]
    [InlineData(40, 0.4f, 1.0f, 1, 2, 320, 549)]
    [InlineData(60, 0.4f, 1.0f, 2, 2, 350, 599)]
    [InlineData(100, 0.4f, 1.0f, 2, 2, 400, 699)]
    public void NoteMaker_SpawnGapBlockTypeAndSpeedFollowTheScore(int tScore, float tMinGap, float tMaxGap, int tMinBlock, int tMaxBlock, int tMinSpeed, int tMaxSpeed)
    {
        Play.StartAtMenu();
        CNoteMaker tMaker = UnityEngine.Object.FindObjectOfType<CNoteMaker>();
        Play.Scene().mScore = tScore;
        // Speeds scale with screen height over 600, so dividing brings them back to the table's
        // units.
        float tScale = Screen.height / 600f;

        // The settings draw at random, so 300 draws test each range rather than a single value.
        for (int i = 0; i < 300; i++)
        {
            float tGap = tMaker.NoteRegenTimeSetting();
            Assert.InRange(tGap, tMinGap, tMaxGap);
            // The block type is the position of the chosen tile in AttackTile.
            int tBlock = Array.IndexOf(tMaker.AttackTile, tMaker.BlockSetting());
            Assert.InRange(tBlock, tMinBlock, tMaxBlock);
            float tSpeed = tMaker.NoteSpeedSetting() / tScale;
            Assert.InRange(tSpeed, tMinSpeed - 0.01f, tMaxSpeed + 0.01f);
            // The unscaled speed must be a whole number to two decimals.
            Assert.Equal(Math.Round(tSpeed), tSpeed, 2);
        }
    }

    [Fact]
    public void MoneyUpDown_LowersMoneyOnALossButNotTheTotal()
    {
        Play.StartAtMenu(Play.Save(100, 0));
        CDataManager.GetInst().mSetTotalMoney = 100;

        // Plus 50 takes money and total to 150; minus 30 lowers only money, to 120.
        Play.Scene().MoneyUpDown(50);
        Play.Scene().MoneyUpDown(-30);
        Assert.Equal(120, CDataManager.GetInst().mSetMoney);
        Assert.Equal(150, CDataManager.GetInst().mSetTotalMoney);
        // One step lets the money label show the new value before Look reads it.
        Engine.Step();
        Assert.Contains("Money \"120\"", Play.Look());
    }

    [Fact]
    public void SetScore_KeepsTheRecordUnlessBeaten()
    {
        Play.StartAtMenu();
        CDataManager.GetInst().mSetHighScore = 5;

        Play.Scene().mScore = 4;
        Play.Scene().SetScore();
        Assert.Equal(5, CDataManager.GetInst().mSetHighScore);
        // An equal score leaves the record as it is.
        Play.Scene().mScore = 5;
        Play.Scene().SetScore();
        Assert.Equal(5, CDataManager.GetInst().mSetHighScore);
        Play.Scene().mScore = 6;
        Play.Scene().SetScore();
        Assert.Equal(6, CDataManager.GetInst().mSetHighScore);
    }

    [Fact]
    public void Sound_SlotsStartAtOneAndMutingStoresTheFlag()
    {
        Play.StartAtMenu();
        // Slot 10 plays the BGM and logs it last; slot 0 throws, since slots are numbered from 1.
        CSound.GetInst().PlaySound(10, false);
        Assert.EndsWith("sound BgmPlay", Play.mLog.ToString().TrimEnd());
        Assert.Throws<IndexOutOfRangeException>(() => CSound.GetInst().PlaySound(0, false));

        // Muting also stores the flag in the data manager.
        CSound.GetInst().AllMuteSound();
        Assert.False(CDataManager.GetInst().mSetSound);
        Assert.All(CSound.GetInst().mSoundsAry, s => Assert.True(s.mute));
        CSound.GetInst().AllUnMuteSound();
        Assert.True(CDataManager.GetInst().mSetSound);
        Assert.All(CSound.GetInst().mSoundsAry, s => Assert.False(s.mute));
    }

    [Fact]
    public void PopUpWindow_AClaimedSlotShowsAFullBarAndMaxOverMax()
    {
        Play.StartAtMenu();
        Play.Press("OnClickAchieve");
        Engine.Step();
        CSceneAchieve tAchieve = UnityEngine.Object.FindObjectOfType<CSceneAchieve>();
        // The popup is opened by hand so that Look renders its text.
        tAchieve.mPopUpWindow.SetActive(true);

        // Unclaimed (0) with 15 of 30 shows a half-filled bar.
        tAchieve.PupUpWindowSetting(12, 0, 15, 30);
        Assert.Contains("Min \"15\"\n    Max \"30\"\n    Bar [Bar] fill 0.5\n", Play.Look().Replace("\r", ""));

        // A claimed slot (2) shows Max as Min, a Complete mark and no fill value.
        tAchieve.PupUpWindowSetting(12, 2, 15, 30);
        Assert.Contains("Min \"30\"\n    Max \"30\"\n    Complete\n    Bar [Bar]\n", Play.Look().Replace("\r", ""));
    }
}
