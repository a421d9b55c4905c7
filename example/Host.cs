using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine player's part: the project's prefabs and scenes in their plainest working form,
/// built in code with blank placeholder art, and the console's buttons and screen.
/// </summary>
public static class Host
{
    private static readonly string[] mSoundNames = { "BgmMenu", "Click", "Cut", "Reward", "GameOver", "GachaBox", "GachaJump", "GachaCat", "Grab", "BgmPlay" };

    /// <summary>
    /// Registers the resources and scenes, then loads the first scene.
    /// </summary>
    public static void Start()
    {
        BuildResources();
        Engine.RegisterScene("SceneLogoNLoading", BuildLogoNLoading);
        Engine.RegisterScene("SceneMain", BuildMain);
        Engine.RegisterScene("SceneShop", BuildShop);
        Engine.RegisterScene("SceneAchievements", BuildAchievements);
        Engine.RegisterScene("SceneSpotLoad", BuildSpotLoad);
        SceneManager.LoadScene("SceneLogoNLoading");
        Engine.Step();
    }

    /// <summary>
    /// A button: calls the public parameterless method of the first active script that has one,
    /// then runs one frame.
    /// </summary>
    public static bool Press(string tName)
    {
        foreach ((GameObject tObject, int tDepth) in ActiveObjects())
        {
            foreach (MonoBehaviour tBehaviour in tObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo tMethod = tBehaviour.GetType().GetMethod(tName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
                if (tMethod != null)
                {
                    try
                    {
                        tMethod.Invoke(tBehaviour, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.Error.WriteLine(e.InnerException);
                    }
                    Engine.Step();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The screen: each active object, indented by depth, with what it shows.
    /// </summary>
    public static string Look()
    {
        StringBuilder tScreen = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        foreach ((GameObject tObject, int tDepth) in ActiveObjects())
        {
            tScreen.Append(' ', tDepth * 2).Append(tObject.name);
            Text tText = tObject.GetComponent<Text>();
            if (tText != null)
            {
                tScreen.Append(" \"" + tText.text + "\"");
            }
            Image tImage = tObject.GetComponent<Image>();
            if (tImage != null && tImage.sprite != null)
            {
                tScreen.Append(" [" + tImage.sprite.name + "]");
            }
            if (tImage != null && tImage.fillAmount < 1f)
            {
                tScreen.Append(" fill " + tImage.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
            }
            Animator tAnimator = tObject.GetComponent<Animator>();
            if (tAnimator != null && tAnimator.mLastTrigger != null)
            {
                tScreen.Append(" trigger " + tAnimator.mLastTrigger);
            }
            if (tObject.GetComponent<Collider2D>() != null)
            {
                Vector3 tPosition = tObject.transform.position;
                tScreen.Append(string.Format(CultureInfo.InvariantCulture, " at ({0:0}, {1:0})", tPosition.x, tPosition.y));
            }
            AudioSource tSound = tObject.GetComponent<AudioSource>();
            if (tSound != null && tSound.isPlaying)
            {
                tScreen.Append(tSound.mute ? " muted" : " playing");
            }
            tScreen.Append('\n');
        }
        return tScreen.ToString();
    }

    private static List<(GameObject, int)> ActiveObjects()
    {
        List<(GameObject, int)> tObjects = new List<(GameObject, int)>();
        foreach (GameObject tRoot in Engine.Roots())
        {
            AddActive(tRoot, 0, tObjects);
        }
        return tObjects;
    }

    private static void AddActive(GameObject tObject, int tDepth, List<(GameObject, int)> tObjects)
    {
        if (tObject.activeSelf)
        {
            tObjects.Add((tObject, tDepth));
            for (int i = 0; i < tObject.transform.childCount; i++)
            {
                AddActive(tObject.transform.GetChild(i).gameObject, tDepth + 1, tObjects);
            }
        }
    }

    private static void BuildResources()
    {
        for (int i = 0; i < 18; i++)
        {
            GameObject tCat = Engine.MakeAsset(new GameObject("Cat" + i));
            tCat.AddComponent<CCat>();
            Animator tAnimator = tCat.AddComponent<Animator>();
            tAnimator.mDefaultClip = "Idle0";
            for (int k = 0; k < 4; k++)
            {
                tAnimator.mClipEvents["Idle" + k] = new[] { "RandomSelectIdleAni" };
            }
            Engine.RegisterResource("Prefabs/PFCat" + i, tCat);
        }
        for (int i = 0; i < 10; i++)
        {
            GameObject tPaper = Engine.MakeAsset(new GameObject("Paper" + i));
            tPaper.AddComponent<Animator>();
            CPaperState tState = tPaper.AddComponent<CPaperState>();
            tState.mCheckPointImage = MakeImage("CheckPoint", tPaper, null).gameObject;
            tState.mCutIcon = MakeImage("CutIcon", tPaper, null);
            tState.mCutImage = Sprites("Cut0", "Cut1");
            Engine.RegisterResource("Prefabs/PFPaper" + i, tPaper);
            Engine.RegisterResource("Sprite/Background" + i, new Sprite("Background" + i));
        }
        for (int i = 0; i < 5; i++)
        {
            GameObject tHand = Engine.MakeAsset(new GameObject("Hand" + i));
            tHand.AddComponent<Animator>();
            Engine.RegisterResource("Prefabs/PFHand" + i, tHand);
        }
        Engine.RegisterResource("Prefabs/PFLocked", Engine.MakeAsset(new GameObject("Locked")));
    }

    private static void BuildLogoNLoading()
    {
        Make("Logo", null).AddComponent<CSceneLogoNLoading>();
        GameObject tBundle = Make("SoundBundle", null);
        tBundle.AddComponent<CSoundBundle>().mSounds = mSoundNames.Select(n => Make(n, tBundle).AddComponent<AudioSource>()).ToArray();
    }

    private static void BuildMain()
    {
        GameObject tCanvas = Make("Canvas", null);
        CSceneMain tMain = tCanvas.AddComponent<CSceneMain>();
        tMain.mMoneyTxt = MakeText("Money", tCanvas);
        tMain.mScoreTxt = MakeText("Score", tCanvas);
        tMain.mSoundBtnState = Sprites("SoundOn", "SoundOff", "PauseSoundOn", "PauseSoundOff");

        GameObject tShop = Make("BtnShop", tCanvas);
        tMain.mRedDot = Make("RedDot", tShop);
        GameObject tAchieve = Make("BtnAchieve", tCanvas);
        tMain.mAchieveRedDot = Make("AchieveRedDot", tAchieve);
        tMain.mSoundBtnImage = MakeImage("BtnSound", tCanvas, null);
        tMain.mInPlayOffUIList = new List<GameObject> { Make("BtnGameStart", tCanvas), tShop, tAchieve, tMain.mSoundBtnImage.gameObject, Make("BtnGift", tCanvas), Make("BtnRank", tCanvas) };

        tMain.mCutSelectPos = new[] { (RectTransform)Make("CutAreaTopLeft", tCanvas, 0f, 800f).transform, (RectTransform)Make("CutAreaBottomRight", tCanvas, 720f, 0f).transform };
        tMain.mCheckBox = Make("CheckBox", tCanvas, 360f, 400f);
        tMain.mCheckBox.AddComponent<CNoteCheckBox>();
        AddBox(tMain.mCheckBox, 720f, 200f);
        tMain.mCheckBox.SetActive(false);
        tMain.mPFCutEffect = MakeEffect("CutEffect", 0.3f);
        tMain.mPFFlyPaper = MakeEffect("FlyPaper", 0.5f);

        tMain.mGameOverUICanvas = Make("GameOverUI", tCanvas);
        tMain.mGameOverUICanvas.AddComponent<CGameOverUI>();
        tMain.mGameOverHighScoreTxt = MakeText("HighScore", tMain.mGameOverUICanvas);
        tMain.mGameOverNowScoreTxt = MakeText("NowScore", tMain.mGameOverUICanvas);
        tMain.mGameOverBtnSetA = Make("BtnSetA", tMain.mGameOverUICanvas);
        tMain.mGameOverBtnSetB = Make("BtnSetB", tMain.mGameOverUICanvas);
        tMain.mBtnPause = Make("BtnPause", tCanvas);
        tMain.mPausePopupUI = Make("PausePopup", tCanvas);
        tMain.mSoundBtnImageOnPause = MakeImage("BtnSoundInPause", tMain.mPausePopupUI, null);
        tMain.mGameQuitUI = Make("QuitPopup", tCanvas);

        CNoteMaker tNoteMaker = Make("NoteMaker", null, 360f, 1280f).AddComponent<CNoteMaker>();
        tNoteMaker.AttackTile = new[] { MakeBlock(0), MakeBlock(1), MakeBlock(2) };
        GameObject tHandCanvas = Make("HandCanvas", null);
        tHandCanvas.AddComponent<Canvas>();
        tHandCanvas.AddComponent<CHandSetting>().mHandList = new List<GameObject>();
        GameObject tLine = Make("GameOverLine", null, 360f, 250f);
        tLine.AddComponent<CGameOver>();
        AddBox(tLine, 720f, 20f);
        GameObject tBottom = Make("GameOverBox", null, 360f, 0f);
        tBottom.tag = "GameOverBox";
        AddBox(tBottom, 720f, 20f);

        Make("AdMobManager", null).AddComponent<AdMobManager>().mAdUnitId = "interstitial";
        UnityAdsHelper tAds = Make("UnityAdsHelper", null).AddComponent<UnityAdsHelper>();
        tAds.mGameId = "game";
        tAds.mRewardedPlacementId = "rewardedVideo";
    }

    private static void BuildShop()
    {
        GameObject tCanvas = Make("Canvas", null);
        CSceneShop tShop = tCanvas.AddComponent<CSceneShop>();
        tShop.mBackGround = MakeImage("Background", tCanvas, null);
        tShop.mCatPanelUI = Make("CatPanel", tCanvas);
        tShop.mMoneyTxt = MakeText("Money", tCanvas);
        tShop.mStateBtns = new[] { Make("BtnBuy", tCanvas), Make("BtnEquip", tCanvas), Make("BtnEquipped", tCanvas) };
        tShop.mBuyNotOkTxt = Make("NotBuyMessage", tCanvas);
        tShop.mBuyNotOkTxt.SetActive(false);
        tShop.mBtnRandomCatBuy = Make("BtnDraw", tCanvas);
        tShop.mBtnRandomCatNotBuy = Make("BtnCantDraw", tCanvas);
        tShop.mSoundBtnImage = MakeImage("BtnSound", tCanvas, null);
        tShop.mSoundBtnState = Sprites("SoundOn", "SoundOff");

        tShop.mCatGachaUI = Make("GachaUI", tCanvas);
        tShop.mGachaBox = Make("GachaBox", tShop.mCatGachaUI);
        tShop.mGachaBox.AddComponent<Animator>().mClipEvents["Gacha_On"] = new[] { "GachaAniBoxSoundPlay", "GachaAniCatJumpSoundPlay", "GachaAniLastCatSoundPlay", "GachaCatSetting" };
        CCatGacha tGacha = tShop.mGachaBox.AddComponent<CCatGacha>();
        tGacha.mGachaCat = Make("GachaCat", tShop.mCatGachaUI);
        tGacha.mCatsImages = Enumerable.Range(0, 18).Select(i => MakeImage("WonCat" + i, tGacha.mGachaCat, new Sprite("Cat" + i))).ToArray();
        tShop.mBtnGoGacha = tGacha.mBtnGoGacha = Make("BtnGoGacha", tShop.mCatGachaUI);
        tShop.mBtnCloseGacha = tGacha.mBtnCloseGacha = Make("BtnCloseGacha", tShop.mCatGachaUI);
        tGacha.mAllGachaUI = tShop.mCatGachaUI;
    }

    private static void BuildAchievements()
    {
        GameObject tCanvas = Make("Canvas", null);
        CSceneAchieve tAchieve = tCanvas.AddComponent<CSceneAchieve>();
        tAchieve.mPopUpWindow = Make("PopUp", tCanvas);
        tAchieve.mPupUpAchieveTxt = MakeText("Title", tAchieve.mPopUpWindow);
        tAchieve.mPupUpTxtMin = MakeText("Min", tAchieve.mPopUpWindow);
        tAchieve.mPupUpTxtMax = MakeText("Max", tAchieve.mPopUpWindow);
        tAchieve.mComplete = Make("Complete", tAchieve.mPopUpWindow);
        tAchieve.mAchieveBar = MakeImage("Bar", tAchieve.mPopUpWindow, new Sprite("Bar"));
        tAchieve.mMoney = MakeText("Money", tCanvas);
        tAchieve.mSoundBtnImage = MakeImage("BtnSound", tCanvas, null);
        tAchieve.mSoundBtnState = Sprites("SoundOn", "SoundOff");
        for (int i = 0; i < tAchieve.mAchieveBtn.Length; i++)
        {
            tAchieve.mAchieveBtn[i] = Make("Achieve" + (i / 3) + "_" + (i % 3), tCanvas);
        }
    }

    private static void BuildSpotLoad()
    {
        Make("SpotLoad", null).AddComponent<CSceneSpotLoad>();
    }

    private static GameObject MakeBlock(int tIndex)
    {
        GameObject tBlock = Engine.MakeAsset(new GameObject("Block" + tIndex));
        tBlock.AddComponent<CNoteBlock>();
        AddBox(tBlock, 200f, 100f);
        GameObject tCutPoint = Make("CutPoint", tBlock);
        tCutPoint.tag = "CutPoint";
        AddBox(tCutPoint, 200f, 20f);
        return tBlock;
    }

    private static GameObject MakeEffect(string tName, float tTime)
    {
        GameObject tEffect = Engine.MakeAsset(new GameObject(tName));
        tEffect.AddComponent<CEffect>().mEffectTime = tTime;
        return tEffect;
    }

    private static GameObject Make(string tName, GameObject tParent)
    {
        GameObject tObject = new GameObject(tName);
        if (tParent != null)
        {
            tObject.transform.parent = tParent.transform;
        }
        return tObject;
    }

    private static GameObject Make(string tName, GameObject tParent, float tX, float tY)
    {
        GameObject tObject = Make(tName, tParent);
        tObject.transform.position = new Vector3(tX, tY, 0f);
        return tObject;
    }

    private static Text MakeText(string tName, GameObject tParent)
    {
        return Make(tName, tParent).AddComponent<Text>();
    }

    private static Image MakeImage(string tName, GameObject tParent, Sprite tSprite)
    {
        Image tImage = Make(tName, tParent).AddComponent<Image>();
        tImage.sprite = tSprite;
        return tImage;
    }

    private static void AddBox(GameObject tObject, float tWidth, float tHeight)
    {
        tObject.AddComponent<Collider2D>().size = new Vector2(tWidth, tHeight);
    }

    private static Sprite[] Sprites(params string[] tNames)
    {
        return tNames.Select(n => new Sprite(n)).ToArray();
    }
}
