/*
 * Runs the main scene: the pre-round screen, which can start a round, open other scenes, toggle
 * sound or quit, and the round itself. Start spawns the equipped cat and a paper under this object
 * and sets the badges. OnClickGameStart hides the pre-round UI and sets State.Start; Update then
 * fires the roll triggers, and 0.2 s later SetRolling switches to Rolling, where clicks inside a
 * screen rectangle play cuts. GameOver and the pause-menu exit both add the round's score to the
 * CDataManager totals, run the achievement checks and save. Sound, money and progress live in the
 * CSound and CDataManager singletons shared with other scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;


public class CSceneMain : MonoBehaviour
{

    /// <summary>
    /// Round phases read by Update: Escape opens the quit prompt only in Ready, Start sends the
    /// roll triggers, Rolling accepts cuts, and Pause runs with Time.timeScale at 0.
    /// </summary>
    public enum State
    {
        Ready = 0,
        Start,
        Rolling,
        End,
        GameOver,
        Pause

    }

    [SerializeField]
    public State mState;

    /// <summary>
    /// Seconds left before the next cut is accepted. Update counts it down only in Rolling and
    /// resets it to 0.2 after each cut, so cuts are at least 0.2 s apart.
    /// </summary>
    public float mClickDelayTime = 0.2f;

    public Text mMoneyTxt;

    public Text mScoreTxt;

    public int mScore = 0;

    public GameObject mCat;

    public GameObject mPaper;

    public Image mBackground;

    public GameObject mMainCanvas;

    public List<GameObject> mInPlayOffUIList;

    public Animator mPaperAni;

    public Animator mCatAni;

    /// <summary>
    /// Corners of the clickable cut area: element 0 gives the left x and the top y, element 1 gives
    /// the right x and the bottom y, as the bounds test in Update reads them.
    /// </summary>
    public RectTransform[] mCutSelectPos = new RectTransform[2];

    public GameObject mCheckBox;

    public GameObject mPFCutEffect;

    public GameObject mPFFlyPaper;

    public CHandSetting mHandSetting;

    public GameObject mGameOverUICanvas;

    public Text mGameOverHighScoreTxt;
    public Text mGameOverNowScoreTxt;

    public GameObject mGameOverBtnSetA;
    public GameObject mGameOverBtnSetB;

    public GameObject mBtnPause;
    public GameObject mPausePopupUI;


    /// <summary>
    /// Sprites 0 and 1 are the on and off images for the pre-round sound button; 2 and 3 are the on
    /// and off images in the pause popup.
    /// </summary>
    public Sprite[] mSoundBtnState = new Sprite[4];
    public Image mSoundBtnImage;
    public Image mSoundBtnImageOnPause;

    public GameObject mGameQuitUI;
    public GameObject mRedDot;

    public GameObject mAchieveRedDot;

    // Start is called before the first frame update
    void Start()
    {
        CSound.GetInst().StopSound(10);

        // The indexes are one-based, so PlaySound(1) plays mSoundsAry[0], the same source tested
        // here; a loop that is already playing, for example after returning from the shop, is not
        // restarted.
        if (!CSound.GetInst().mSoundsAry[0].isPlaying)
        {
            CSound.GetInst().PlaySound(1, true);
        }

        mState = State.Ready;
        SetMoney();
        // With one CSceneMain in the scene this is this component's own object, so the cat and
        // paper become its children.
        mMainCanvas = FindObjectOfType<CSceneMain>().gameObject;

        mCat = Instantiate(CDataManager.GetInst().mCatsList[CDataManager.GetInst().mSetCat], mMainCanvas.transform);
        mPaper = Instantiate(CDataManager.GetInst().mPapersList[0], mMainCanvas.transform);

        SettingBackground();
       
        
        mPaperAni = mPaper.GetComponentInChildren<Animator>();
        mCatAni = mCat.GetComponentInChildren<Animator>();
        mCheckBox.SetActive(false);
        mScoreTxt.gameObject.SetActive(false);
        mHandSetting = FindObjectOfType<CHandSetting>();
        mGameOverUICanvas.SetActive(false);
        mBtnPause.SetActive(false);
        mPausePopupUI.SetActive(false);

        //보유고양이 개수 체크
        int HaveCatCount = 0;
        for (int i = 0; i < CDataManager.GetInst().mHaveCats.Length; i++)
        {
            if (CDataManager.GetInst().mHaveCats[i] == 1)
            {
                HaveCatCount++;
            }
        }
        // The shop badge shows only when the balance covers a random draw and some entry of
        // mHaveCats is not 1. For example, price 100, money 150 and 12 of 18 owned shows it, while
        // 18 of 18 owned hides it.
        if (CDataManager.GetInst().mSetMoney >= CDataManager.GetInst().mRandomDrawCatPrice)
        {
            if (CDataManager.GetInst().mHaveCats.Length > HaveCatCount)
            {
                mRedDot.SetActive(true);

            }
            else
            {
                mRedDot.SetActive(false);
            }
        }
        else
        {
            mRedDot.SetActive(false);
        }

        int achieveCount = 0;
        for (int i =0; i< CDataManager.GetInst().mSetAchievList.Length;i++)
        {
            if (CDataManager.GetInst().mSetAchievList[i] == 1)
            {
                achieveCount++;
            }
        }
        if (achieveCount > 0)
        {
            mAchieveRedDot.SetActive(true);
        }
        else
        {
            mAchieveRedDot.SetActive(false);
        }

        if (CDataManager.GetInst().mSetSound)
        {
            mSoundBtnImage.sprite = mSoundBtnState[0];
        }
        else
        {
            mSoundBtnImage.sprite = mSoundBtnState[1];
        }

        mGameQuitUI.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten every frame while it is visible, so ScoreUp only has to change
        // mScore.
        if (mScoreTxt.gameObject.activeInHierarchy)
        {
            mScoreTxt.text = mScore.ToString();
        }

        if (mState == State.Ready)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKey(KeyCode.Escape))
                {
                    mGameQuitUI.SetActive(true);
                }
            }
        }
            

        // Start lasts until SetRolling fires, so the triggers and the Invoke are sent only while
        // no SetRolling is pending.
        if (mState == State.Start && !IsInvoking("SetRolling"))
        {
            mPaperAni.SetTrigger("StartRoll");
            mCatAni.SetTrigger("Roll");
            Invoke("SetRolling", 0.2f);
        }

        if (mState == State.Rolling)
        {
            mClickDelayTime -= Time.deltaTime;

            if (mClickDelayTime <= 0)
            {
                //PC == Space
                if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
                {
                    // The bounds test uses Input.mousePosition pixels, so the anchors must be in
                    // that same space. A Space press counts only while the pointer is inside the
                    // area.
                    if (Input.mousePosition.x > mCutSelectPos[0].position.x)
                    {
                        if (Input.mousePosition.x < mCutSelectPos[1].position.x)
                        {
                            if (Input.mousePosition.y > mCutSelectPos[1].position.y)
                            {
                                if (Input.mousePosition.y < mCutSelectPos[0].position.y)
                                {
                                    if (mState != State.Pause)
                                    {
                                        CSound.GetInst().PlaySound(3, false);
                                        mPaperAni.SetTrigger("Attack");
                                        mCatAni.SetTrigger("Attack");
                                        mCheckBox.SetActive(true);
                                        Instantiate(mPFCutEffect, mMainCanvas.transform);

                                        // Each cut shows the check box for 0.1 s, then BoxSetOff
                                        // hides it.
                                        Invoke("BoxSetOff", 0.1f);
                                        mPaper.GetComponent<CPaperState>().ChangeCutImage();

                                        mClickDelayTime = 0.2f;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Adds tScore, spawns a flying paper at once, and calls mHandSetting.BackHand through
    /// GrabPaperAni 0.2 s later.
    /// </summary>
    public void ScoreUp(int tScore)
    {
        mScore += tScore;
        Invoke("GrabPaperAni", 0.2f);
        Instantiate(mPFFlyPaper, mMainCanvas.transform);
    }
    public void GrabPaperAni()
    {
        mHandSetting.BackHand();

    }
    public void BoxSetOff()
    {
        mCheckBox.SetActive(false);
    }
    public void SetRolling() {

        mState = State.Rolling;
    }
    public void SettingBackground()
    {

        int nowHaveCatNum = CDataManager.GetInst().mSetCat;
    }
    public void SetMoney()
    {
        mMoneyTxt.text = CDataManager.GetInst().mSetMoney.ToString();
    }
    /// <summary>
    /// Adds a signed amount to the balance, but only non-negative amounts count toward
    /// mSetTotalMoney: +50 raises both by 50, while -30 lowers only the balance.
    /// </summary>
    public void MoneyUpDown(int tMoney)
    {

        CDataManager.GetInst().mSetMoney += tMoney;
        if (tMoney >= 0)
        {
            CDataManager.GetInst().mSetTotalMoney += tMoney;
        }
        SetMoney();

    }

    /// <summary>
    /// Hides the pre-round UI and shows the score label and pause button for the round; GameOver
    /// hides both of these again.
    /// </summary>
    public void InPlayOffUI() {

        for (int i = 0; i < mInPlayOffUIList.Count; i++)
        {

            mInPlayOffUIList[i].SetActive(false);

        }
        mScoreTxt.gameObject.SetActive(true);
        mBtnPause.SetActive(true);
    }

    //게임오버 UI
    public void GameOver()
    {
        CSound.GetInst().PlaySound(5, false);
        CSound.GetInst().StopSound(1);
        CSound.GetInst().StopSound(10);
        mState = State.GameOver;
        mPaperAni.SetTrigger("GameOver");
        mCatAni.SetTrigger("GameOver");

        mBtnPause.SetActive(false);

        FindObjectOfType<CHandSetting>().GameOverHand();

        // The counter is raised before the test, so the interstitial shows on game overs 3, 6, 9
        // and so on, and not on 1, 2 or 4.
        CDataManager.GetInst().mADVCount++;

        if(CDataManager.GetInst().mADVCount % 3 == 0)
        {
            GC.Collect();
            FindObjectOfType<AdMobManager>().ShowInterstitialAd();
        }

        mGameOverUICanvas.SetActive(true);
        mScoreTxt.gameObject.SetActive(false);
        // SetScore runs before the labels are filled, so a new record shows as the high score too.
        // For example, a high score of 40 and a score of 55 show 55 in both labels.
        SetScore();

        mGameOverHighScoreTxt.text = CDataManager.GetInst().mSetHighScore.ToString();
        mGameOverNowScoreTxt.text = mScore.ToString();

        //보유고양이 개수 체크
        int HaveCatCount = 0;
        for (int i = 0; i < CDataManager.GetInst().mHaveCats.Length; i++)
        {
            if (CDataManager.GetInst().mHaveCats[i] == 1)
            {
                HaveCatCount++;
            }
        }
        // Set B shows only when a draw is affordable and some cat is unowned; otherwise set A
        // shows. This is the same rule as the badge in Start.
        if (CDataManager.GetInst().mSetMoney >= CDataManager.GetInst().mRandomDrawCatPrice)
        {
            if (HaveCatCount < CDataManager.GetInst().mHaveCats.Length)
            {
                mGameOverBtnSetB.SetActive(true);
                mGameOverBtnSetA.SetActive(false);
            }
            else
            {
                mGameOverBtnSetA.SetActive(true);
                mGameOverBtnSetB.SetActive(false);
            }
        }
        else
        {
            mGameOverBtnSetA.SetActive(true);
            mGameOverBtnSetB.SetActive(false);
        }

        // Every finished round adds to the total score, but the play count rises only when the
        // score is above 0. Achievements are checked after these totals change and before both
        // saves, so the saved data includes them.
        CDataManager.GetInst().mSetTotalScore += mScore;
        if (mScore > 0)
        {
            CDataManager.GetInst().mSetPlayGameCount++;
        }
        CDataManager.GetInst().AllAchieveCheck();

        CDataManager.GetInst().AchievementsSave();

        CDataManager.GetInst().SaveData();


    }

    public void SetScore()
    {
     
            // Only a strictly higher score replaces the record; a tie leaves it unchanged.
            if (mScore > CDataManager.GetInst().mSetHighScore)
            {
                CDataManager.GetInst().mSetHighScore = mScore;
            }
   
    }

    public void OnClickGameStart()
    { 
        CSound.GetInst().PlaySound(2, false);
        CSound.GetInst().StopSound(1);
        CSound.GetInst().PlaySound(10, true);
        InPlayOffUI();
        mState = State.Start;
    }

    public void OnClickAchieve()
    {
        CSound.GetInst().PlaySound(2, false);
        SceneManager.LoadScene("SceneAchievements");
    }
    public void OnClickStarScore()
    {
        CSound.GetInst().PlaySound(2, false);
    }
    public void OnClickShop()
    { 
        CSound.GetInst().PlaySound(2, false);
        SceneManager.LoadScene("SceneShop");
    }
    public void OnClickRank()
    {
        CSound.GetInst().PlaySound(2, false);
    }
    public void OnClickGift()
    { 
        CSound.GetInst().PlaySound(2, false);
        FindObjectOfType<UnityAdsHelper>().ShowRewardedAd();
    }
    public void OnClickNoAdv()
    {
       
    }
    /// <summary>
    /// AllMuteSound and AllUnMuteSound flip mSetSound themselves, so SaveData stores the new
    /// setting.
    /// </summary>
    public void OnClickSound()
    {
        CSound.GetInst().PlaySound(2, false);
        if (CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllMuteSound();
            mSoundBtnImage.sprite = mSoundBtnState[1];
        }
        else if (!CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllUnMuteSound();
            mSoundBtnImage.sprite = mSoundBtnState[0];
        }

        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// The same toggle as OnClickSound, but it updates the pause-popup image, using sprites 2 and
    /// 3.
    /// </summary>
    public void OnClickSoundInPlay()
    {
        CSound.GetInst().PlaySound(2, false);
        if (CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllMuteSound();
            mSoundBtnImageOnPause.sprite = mSoundBtnState[3];
        }
        else if (!CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllUnMuteSound();
            mSoundBtnImageOnPause.sprite = mSoundBtnState[2];
        }

        CDataManager.GetInst().SaveData();
    }
    public void OnClickInAppCoin()
    {
        CSound.GetInst().PlaySound(2, false);
    }


    public void OnClickPause()
    {
        CSound.GetInst().PlaySound(2, false);
        mState = State.Pause;
        mPausePopupUI.SetActive(true);

        if(CDataManager.GetInst().mSetSound)
        {
            mSoundBtnImageOnPause.sprite = mSoundBtnState[2];
        }
        else if (!CDataManager.GetInst().mSetSound)
        {
            mSoundBtnImageOnPause.sprite = mSoundBtnState[3];
        }

        // With timeScale at 0, Time.deltaTime is 0 and Invoke timers stop, so a pending SetRolling
        // or BoxSetOff call waits until play resumes.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Resumes into Rolling whatever the state was before the pause, and restores timeScale so
    /// frame time and timers run again.
    /// </summary>
    public void OnClickRePlay()
    {
        CSound.GetInst().PlaySound(2, false);
        mState = State.Rolling;
        mPausePopupUI.SetActive(false);

        Time.timeScale = 1;
    }

    /// <summary>
    /// Leaves the round from the pause popup. The score is added to the total and the achievements
    /// are saved, but the high score and play count are not updated here. timeScale is global
    /// across scene loads, so it is reset to 1 before loading; otherwise the next scene would start
    /// frozen.
    /// </summary>
    public void OnClickPauseGoHome()
    {
        CSound.GetInst().PlaySound(2, false);
        CSound.GetInst().PlaySound(1, true);
        CSound.GetInst().StopSound(10);

        CDataManager.GetInst().mSetTotalScore += mScore;

        CDataManager.GetInst().AllAchieveCheck();

        CDataManager.GetInst().AchievementsSave();

        CDataManager.GetInst().SaveData();

        Time.timeScale = 1;

        SceneManager.LoadScene("SceneSpotLoad");
    }


    public void OnClickGameQuitYes()
    {
        Application.Quit();
    }

    public void OnClickGameQuitNo()
    {
        mGameQuitUI.SetActive(false);
    }
 }
