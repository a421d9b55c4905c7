using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the console does and drives it with the console's own taps, keys and
/// buttons. The singletons and the engine are static, so tests run one at a time.
/// </summary>
public static class Play
{
    public static StringWriter mLog;
    private static readonly string mPrefsPath = Path.Combine(Path.GetTempPath(), "catcut-tests-PlayerPrefs.json");

    /// <summary>
    /// A run on empty prefs, or on the saves given, from SceneLogoNLoading.
    /// </summary>
    public static void Start(CSaveData tSave = null, CAchievementsData tAchievements = null)
    {
        Engine.Reset();
        Engine.UsePrefsFile(mPrefsPath);
        PlayerPrefs.DeleteAll();
        CDataManager.GetInst().mSetSound = true;
        CDataManager.GetInst().mADVCount = 0;
        if (tSave != null)
        {
            PlayerPrefs.SetString("MySetting", JsonUtility.ToJson(tSave));
        }
        if (tAchievements != null)
        {
            PlayerPrefs.SetString("MyAchievements", JsonUtility.ToJson(tAchievements));
        }
        mLog = new StringWriter();
        Engine.Log = mLog;
        UnityEngine.Random.InitState(7);
        Host.Start();
    }

    /// <summary>
    /// A later run on what the last one saved to the prefs file.
    /// </summary>
    public static void Restart()
    {
        Engine.Reset();
        Engine.UsePrefsFile(mPrefsPath);
        Host.Start();
    }

    public static void StartAtMenu(CSaveData tSave = null, CAchievementsData tAchievements = null)
    {
        Start(tSave, tAchievements);
        Engine.Run(3f);
        Assert.Equal("SceneMain", Application.loadedLevelName);
    }

    public static CSaveData Save(int tMoney, params int[] tOwned)
    {
        CSaveData tSave = new CSaveData();
        tSave.mMoney = tMoney;
        foreach (int i in tOwned)
        {
            tSave.mHaveCats[i] = 1;
        }
        return tSave;
    }

    public static CSaveData Saved()
    {
        return JsonUtility.FromJson<CSaveData>(PlayerPrefs.GetString("MySetting"));
    }

    public static CAchievementsData SavedAchievements()
    {
        return JsonUtility.FromJson<CAchievementsData>(PlayerPrefs.GetString("MyAchievements"));
    }

    public static void Press(string tName)
    {
        Assert.True(Host.Press(tName), "no button " + tName);
    }

    public static void Back()
    {
        Engine.Key(KeyCode.Escape);
        Engine.Step();
    }

    public static string Look()
    {
        return Host.Look();
    }

    public static CSceneMain Scene()
    {
        return UnityEngine.Object.FindObjectOfType<CSceneMain>();
    }

    public static void RunUntil(Func<bool> tDone, float tSeconds)
    {
        for (int i = 0; i < tSeconds * 60f && !tDone(); i++)
        {
            Engine.Step();
        }
        Assert.True(tDone());
    }

    /// <summary>
    /// Waits until a cut point stands in the check box, then taps inside the cut area.
    /// </summary>
    public static void Cut()
    {
        RunUntil(() => Regex.Matches(Look(), @"CutPoint at \(\d+, (-?\d+)\)").Any(m => Math.Abs(int.Parse(m.Groups[1].Value) - 400) < 80), 10f);
        Engine.Tap(360f, 400f);
        Engine.Step();
        Engine.Step();
    }

    public static void RoundToGameOver()
    {
        Press("OnClickGameStart");
        RunUntil(() => Scene().mState == CSceneMain.State.GameOver, 20f);
    }
}
