/*
 * Runs the achievements screen. For each of fifteen achievements it shows one of three buttons,
 * chosen from the shared state list mSetAchievList. It also opens a popup with an achievement's
 * title and progress, and pays out rewards. Each PopupN reads a progress counter and its target
 * mSetAchieveWantCount[N] from CDataManager and passes both to PupUpWindowSetting. Each CompleteN
 * adds the reward money, marks entry N as 2, redraws the buttons through BtnSetting and then
 * saves. State 2 means finished throughout: the popup shows a full bar and BtnSetting shows the
 * third button of the triple.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CSceneAchieve : MonoBehaviour 
{

    /// <summary>
    /// Hidden in Start and by ClosedPopUp. Every PopupN shows it first and then fills its contents.
    /// </summary>
    public GameObject mPopUpWindow;
    /// <summary>
    /// Popup title label, set only from the fixed list of titles in PupUpWindowSetting.
    /// </summary>
    public Text mPupUpAchieveTxt;
    /// <summary>
    /// Popup label for current progress. Once the achievement is at state 2, it shows the target
    /// value instead.
    /// </summary>
    public Text mPupUpTxtMin;
    /// <summary>
    /// Popup label for the target value taken from mSetAchieveWantCount.
    /// </summary>
    public Text mPupUpTxtMax;
    /// <summary>
    /// Marker that is active only while the popup shows an achievement at state 2.
    /// </summary>
    public GameObject mComplete;
    /// <summary>
    /// Progress bar. Its fill is progress divided by target, or exactly 1 at state 2.
    /// </summary>
    public Image mAchieveBar;
	/// <summary>
	/// Money label. This class writes it only in Update.
	/// </summary>
	public Text mMoney;
    /// <summary>
    /// Takes mSoundBtnState[0] while sound is on and mSoundBtnState[1] while it is off.
    /// </summary>
    public Image mSoundBtnImage;

    /// <summary>
    /// Two icons: index 0 for sound on, index 1 for sound off. Start and OnClickSound pick between
    /// them.
    /// </summary>
    public Sprite[] mSoundBtnState = new Sprite[2];
    /// <summary>
    /// Three buttons per achievement, in the order state 0, 1, 2. Achievement k uses indices 3k to
    /// 3k+2, so the last achievement, 14, uses 42 to 44.
    /// </summary>
    public GameObject[] mAchieveBtn = new GameObject[45];
	
    void Start() 
    {

        // Hidden before anything else, so a popup left active in the scene layout does not cover
        // the button grid when the screen opens.
        mPopUpWindow.SetActive(false);
        // Sets every achievement's buttons from the saved state before the first frame is drawn.
        BtnSetting();

        // Only the icon is chosen here. The mute state itself is left as CSound already has it.
        if (CDataManager.GetInst().mSetSound)
        {
            mSoundBtnImage.sprite = mSoundBtnState[0];
        }
        else
        {
            mSoundBtnImage.sprite = mSoundBtnState[1];
        }
        
    }
	// Update is called once per frame
	void Update () 
    {
		// Runs every frame, so a change to mSetMoney from a CompleteN call appears on the label
		// within one frame without a separate refresh.
		mMoney.text = CDataManager.GetInst().mSetMoney.ToString();

		// GetKeyDown is true only on the frame of the press, so a long press requests the scene
		// load once.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) 
		{
		    // Goes through the same handler as the on-screen back button, so the click sound plays
		    // here as well.
		    OnClickBackScene();
		}
    }

//외부 유틸
    public void OnClickSound()
    {
        // The click is started before the mute or unmute call below.
        CSound.GetInst().PlaySound(2, false);
        // This method never assigns mSetSound. It branches on the flag's current value and calls
        // the matching CSound method. It then shows the icon for the other state: sound on leads
        // to AllMuteSound and icon 1, sound off leads to AllUnMuteSound and icon 0.
        if (CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllMuteSound();
            mSoundBtnImage.sprite = mSoundBtnState[1];
        }   
        else if (CDataManager.GetInst().mSetSound == false)
        {
            CSound.GetInst().AllUnMuteSound();
            mSoundBtnImage.sprite = mSoundBtnState[0];
        }
        // Persists the settings as the CSound call left them, so the choice carries over to later
        // scenes and launches.
        CDataManager.GetInst().SaveData();
    }


    public void OnClickBackScene()
    {
        CSound.GetInst().PlaySound(2, false);
        // Replaces this scene with SceneMain. Nothing is saved here, because CompleteN and
        // OnClickSound already save as they go.
        SceneManager.LoadScene("SceneMain");
    }

    /// <summary>
    /// For achievement k, the value of mSetAchievList[k] picks which of mAchieveBtn[3k], [3k+1] and
    /// [3k+2] is active, and the other two are hidden. For example, a value of 1 at entry 4 shows
    /// mAchieveBtn[13] and hides 12 and 14. A value outside 0 to 2 matches no case, so that
    /// achievement's three buttons keep the active state they already had. Called from Start and
    /// again after each CompleteN changes an entry.
    /// </summary>
    public void BtnSetting()
    {
        switch (CDataManager.GetInst().mSetAchievList[0])
        {
            // State 0 shows the first button of the triple.
            case 0:
                mAchieveBtn[0].SetActive(true);
                mAchieveBtn[1].SetActive(false);
                mAchieveBtn[2].SetActive(false);
                break;
            case 1:
                mAchieveBtn[0].SetActive(false);
                mAchieveBtn[1].SetActive(true);
                mAchieveBtn[2].SetActive(false);
                break;
            // State 2, the value every CompleteN writes, shows the third button.
            case 2:
                mAchieveBtn[0].SetActive(false);
                mAchieveBtn[1].SetActive(false);
                mAchieveBtn[2].SetActive(true);
                break;
        }

        // Achievement 1: 3 times 1 gives base index 3, so its buttons are 3 to 5.
        switch (CDataManager.GetInst().mSetAchievList[1])
        {
            case 0:
                mAchieveBtn[3].SetActive(true);
                mAchieveBtn[4].SetActive(false);
                mAchieveBtn[5].SetActive(false);
                break;
            case 1:
                mAchieveBtn[3].SetActive(false);
                mAchieveBtn[4].SetActive(true);
                mAchieveBtn[5].SetActive(false);
                break;
            case 2:
                mAchieveBtn[3].SetActive(false);
                mAchieveBtn[4].SetActive(false);
                mAchieveBtn[5].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[2])
        {
            case 0:
                mAchieveBtn[6].SetActive(true);
                mAchieveBtn[7].SetActive(false);
                mAchieveBtn[8].SetActive(false);
                break;
            case 1:
                mAchieveBtn[6].SetActive(false);
                mAchieveBtn[7].SetActive(true);
                mAchieveBtn[8].SetActive(false);
                break;
            case 2:
                mAchieveBtn[6].SetActive(false);
                mAchieveBtn[7].SetActive(false);
                mAchieveBtn[8].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[3])
        {
            case 0:
                mAchieveBtn[9].SetActive(true);
                mAchieveBtn[10].SetActive(false);
                mAchieveBtn[11].SetActive(false);
                break;
            case 1:
                mAchieveBtn[9].SetActive(false);
                mAchieveBtn[10].SetActive(true);
                mAchieveBtn[11].SetActive(false);
                break;
            case 2:
                mAchieveBtn[9].SetActive(false);
                mAchieveBtn[10].SetActive(false);
                mAchieveBtn[11].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[4])
        {
            case 0:
                mAchieveBtn[12].SetActive(true);
                mAchieveBtn[13].SetActive(false);
                mAchieveBtn[14].SetActive(false);
                break;
            case 1:
                mAchieveBtn[12].SetActive(false);
                mAchieveBtn[13].SetActive(true);
                mAchieveBtn[14].SetActive(false);
                break;
            case 2:
                mAchieveBtn[12].SetActive(false);
                mAchieveBtn[13].SetActive(false);
                mAchieveBtn[14].SetActive(true);
                break;
        }

        // Achievement 5: base index 15, so buttons 15 to 17.
        switch (CDataManager.GetInst().mSetAchievList[5])
        {
            case 0:
                mAchieveBtn[15].SetActive(true);
                mAchieveBtn[16].SetActive(false);
                mAchieveBtn[17].SetActive(false);
                break;
            case 1:
                mAchieveBtn[15].SetActive(false);
                mAchieveBtn[16].SetActive(true);
                mAchieveBtn[17].SetActive(false);
                break;
            case 2:
                mAchieveBtn[15].SetActive(false);
                mAchieveBtn[16].SetActive(false);
                mAchieveBtn[17].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[6])
        {
            case 0:
                mAchieveBtn[18].SetActive(true);
                mAchieveBtn[19].SetActive(false);
                mAchieveBtn[20].SetActive(false);
                break;
            case 1:
                mAchieveBtn[18].SetActive(false);
                mAchieveBtn[19].SetActive(true);
                mAchieveBtn[20].SetActive(false);
                break;
            case 2:
                mAchieveBtn[18].SetActive(false);
                mAchieveBtn[19].SetActive(false);
                mAchieveBtn[20].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[7])
        {
            case 0:
                mAchieveBtn[21].SetActive(true);
                mAchieveBtn[22].SetActive(false);
                mAchieveBtn[23].SetActive(false);
                break;
            case 1:
                mAchieveBtn[21].SetActive(false);
                mAchieveBtn[22].SetActive(true);
                mAchieveBtn[23].SetActive(false);
                break;
            case 2:
                mAchieveBtn[21].SetActive(false);
                mAchieveBtn[22].SetActive(false);
                mAchieveBtn[23].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[8])
        {
            case 0:
                mAchieveBtn[24].SetActive(true);
                mAchieveBtn[25].SetActive(false);
                mAchieveBtn[26].SetActive(false);
                break;
            case 1:
                mAchieveBtn[24].SetActive(false);
                mAchieveBtn[25].SetActive(true);
                mAchieveBtn[26].SetActive(false);
                break;
            case 2:
                mAchieveBtn[24].SetActive(false);
                mAchieveBtn[25].SetActive(false);
                mAchieveBtn[26].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[9])
        {
            case 0:
                mAchieveBtn[27].SetActive(true);
                mAchieveBtn[28].SetActive(false);
                mAchieveBtn[29].SetActive(false);
                break;
            case 1:
                mAchieveBtn[27].SetActive(false);
                mAchieveBtn[28].SetActive(true);
                mAchieveBtn[29].SetActive(false);
                break;
            case 2:
                mAchieveBtn[27].SetActive(false);
                mAchieveBtn[28].SetActive(false);
                mAchieveBtn[29].SetActive(true);
                break;
        }

        // Achievement 10: base index 30, so buttons 30 to 32.
        switch (CDataManager.GetInst().mSetAchievList[10])
        {
            case 0:
                mAchieveBtn[30].SetActive(true);
                mAchieveBtn[31].SetActive(false);
                mAchieveBtn[32].SetActive(false);
                break;
            case 1:
                mAchieveBtn[30].SetActive(false);
                mAchieveBtn[31].SetActive(true);
                mAchieveBtn[32].SetActive(false);
                break;
            case 2:
                mAchieveBtn[30].SetActive(false);
                mAchieveBtn[31].SetActive(false);
                mAchieveBtn[32].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[11])
        {
            case 0:
                mAchieveBtn[33].SetActive(true);
                mAchieveBtn[34].SetActive(false);
                mAchieveBtn[35].SetActive(false);
                break;
            case 1:
                mAchieveBtn[33].SetActive(false);
                mAchieveBtn[34].SetActive(true);
                mAchieveBtn[35].SetActive(false);
                break;
            case 2:
                mAchieveBtn[33].SetActive(false);
                mAchieveBtn[34].SetActive(false);
                mAchieveBtn[35].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[12])
        {
            case 0:
                mAchieveBtn[36].SetActive(true);
                mAchieveBtn[37].SetActive(false);
                mAchieveBtn[38].SetActive(false);
                break;
            case 1:
                mAchieveBtn[36].SetActive(false);
                mAchieveBtn[37].SetActive(true);
                mAchieveBtn[38].SetActive(false);
                break;
            case 2:
                mAchieveBtn[36].SetActive(false);
                mAchieveBtn[37].SetActive(false);
                mAchieveBtn[38].SetActive(true);
                break;
        }

        switch (CDataManager.GetInst().mSetAchievList[13])
        {
            case 0:
                mAchieveBtn[39].SetActive(true);
                mAchieveBtn[40].SetActive(false);
                mAchieveBtn[41].SetActive(false);
                break;
            case 1:
                mAchieveBtn[39].SetActive(false);
                mAchieveBtn[40].SetActive(true);
                mAchieveBtn[41].SetActive(false);
                break;
            case 2:
                mAchieveBtn[39].SetActive(false);
                mAchieveBtn[40].SetActive(false);
                mAchieveBtn[41].SetActive(true);
                break;
        }

        // Achievement 14: base index 42, the last triple in the array.
        switch (CDataManager.GetInst().mSetAchievList[14])
        {
            case 0:
                mAchieveBtn[42].SetActive(true);
                mAchieveBtn[43].SetActive(false);
                mAchieveBtn[44].SetActive(false);
                break;
            case 1:
                mAchieveBtn[42].SetActive(false);
                mAchieveBtn[43].SetActive(true);
                mAchieveBtn[44].SetActive(false);
                break;
            case 2:
                mAchieveBtn[42].SetActive(false);
                mAchieveBtn[43].SetActive(false);
                mAchieveBtn[44].SetActive(true);
                break;
        }
        
    }


    /// <summary>
    /// Fills the popup, which is already visible. tTxt picks the title, tMin is the current
    /// progress, tMax is the target, and tComplete picks the finished or in-progress layout. Only
    /// the value 2 counts as finished. Any other value, including 1, gives the in-progress layout.
    /// </summary>
    public void PupUpWindowSetting(int tTxt ,int tComplete, float tMin, float tMax)
    {
        // A tTxt outside 0 to 14 leaves the previous title in place.
        switch (tTxt)
        {
            case 0:
                // Each title is a fixed string, indexed the same way as mSetAchievList and
                // mSetAchieveWantCount.
                mPupUpAchieveTxt.text = "CUTTING   TOILET PAPER";
            break;
            case 1:
                mPupUpAchieveTxt.text = "CUTTING   TOILET PAPER MORE";
            break;
            case 2:
                mPupUpAchieveTxt.text = "CUTTING   TOILET PAPER MORE MORE";
            break;
            case 3:
                mPupUpAchieveTxt.text = "CAT COUNT A";
            break;
            case 4:
                mPupUpAchieveTxt.text = "CAT COUNT B";
            break;
            case 5:
                mPupUpAchieveTxt.text = "CAT COUNT C";
            break;
            case 6:
                mPupUpAchieveTxt.text = "PLAY COUNT A";
            break;
            case 7:
                mPupUpAchieveTxt.text = "PLAY COUNT B";
            break;
            case 8:
                mPupUpAchieveTxt.text = "PLAY COUNT C";
            break;
            case 9:
                mPupUpAchieveTxt.text = "TOTAL MONEY A";
            break;
            case 10:
                mPupUpAchieveTxt.text = "TOTAL MONEY B";
            break;
            case 11:
                mPupUpAchieveTxt.text = "TOTAL MONEY C";
            break;
            case 12:
                mPupUpAchieveTxt.text = "HIGH SCORE";
            break;
            case 13:
                mPupUpAchieveTxt.text = "HIGH HIGH SCORE";
            break;
            case 14:
                mPupUpAchieveTxt.text = "WATCHING ADV";
            break;
        }

        // Finished layout: tMin is overwritten with tMax so both labels show the target, and the
        // bar is forced full. For example, progress 150 against target 100 reads 100 and 100.
        if (tComplete == 2)
        {
            mComplete.SetActive(true);
            tMin = tMax;
            mPupUpTxtMax.text = tMax.ToString();
            mPupUpTxtMin.text = tMin.ToString();
            mAchieveBar.fillAmount = 1.0f;
        }
        else 
        {
            // Turned off explicitly because the marker may still be on from an earlier popup of a
            // finished achievement.
            mComplete.SetActive(false);
            mPupUpTxtMax.text = tMax.ToString();
            mPupUpTxtMin.text = tMin.ToString();
            // Fill is the ratio of progress to target: 30 of 120 gives 0.25. Image.fillAmount is
            // kept within 0 to 1, so progress past the target shows a full bar while the label
            // still shows the larger number. A tMax of 0 makes the float division give infinity or
            // NaN rather than throw.
            mAchieveBar.fillAmount = tMin / tMax;
        }
    }

   

    public void Popup0()
    {
        // Click sound, then the window is shown before its contents are written.
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        // Only state 2 is passed on as finished. States 0 and 1 both stay 0 and show progress.
        int tComplete = 0;

        if (CDataManager.GetInst().mSetAchievList[0] == 2)
        {
            tComplete = 2;
        }
        // Achievements 0 to 2 measure mSetTotalScore against their own targets. Progress and
        // target arrive as float parameters, so the fill ratio is float division.
        PupUpWindowSetting(0, tComplete, CDataManager.GetInst().mSetTotalScore, CDataManager.GetInst().mSetAchieveWantCount[0]);
    }

    public void Complete0()
    {      
        // Sound 4 is the reward sound. Popups and other buttons use sound 2.
        CSound.GetInst().PlaySound(4, false);
        // Spendable balance. Update shows the new amount on the next frame.
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        // The lifetime total is raised by the same amount.
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        // State 2 makes Popup0 use the finished layout and BtnSetting show the third button. This
        // method does not read the current state first, so every call pays the reward and writes
        // 2.
        CDataManager.GetInst().mSetAchievList[0] = 2;
            
        // Runs after mSetTotalMoney has grown, so the check sees a total that includes this
        // reward.
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        // Redraws from the list just changed, switching entry 0 to its third button.
        BtnSetting();
        // The achievement list and the money fields both changed, so both save calls are made.
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Same steps as Popup0 for entry 1, also measured by mSetTotalScore.
    /// </summary>
    public void Popup1()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;

        if (CDataManager.GetInst().mSetAchievList[1] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(1, tComplete, CDataManager.GetInst().mSetTotalScore, CDataManager.GetInst().mSetAchieveWantCount[1]);
        
    }

    /// <summary>
    /// Same steps as Complete0, applied to entry 1.
    /// </summary>
    public void Complete1()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[1] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Same steps as Popup0 for entry 2, the last of the total-score group.
    /// </summary>
    public void Popup2()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;

        if (CDataManager.GetInst().mSetAchievList[2] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(2, tComplete, CDataManager.GetInst().mSetTotalScore, CDataManager.GetInst().mSetAchieveWantCount[2]);
    }

    /// <summary>
    /// Same steps as Complete0, applied to entry 2.
    /// </summary>
    public void Complete2()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[2] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Achievements 3 to 5 measure mSetHaveCatCount against their targets. Otherwise this matches
    /// Popup0.
    /// </summary>
    public void Popup3()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;

        if (CDataManager.GetInst().mSetAchievList[3] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(3, tComplete, CDataManager.GetInst().mSetHaveCatCount, CDataManager.GetInst().mSetAchieveWantCount[3]);
    }

    /// <summary>
    /// Same steps as Complete0, applied to entry 3.
    /// </summary>
    public void Complete3()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[3] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 4 also uses mSetHaveCatCount, with target index 4.
    /// </summary>
    public void Popup4()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[4] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(4, tComplete, CDataManager.GetInst().mSetHaveCatCount, CDataManager.GetInst().mSetAchieveWantCount[4]);
        
    }

    public void Complete4()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[4] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 5, the last one driven by mSetHaveCatCount.
    /// </summary>
    public void Popup5()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[5] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(5, tComplete, CDataManager.GetInst().mSetHaveCatCount, CDataManager.GetInst().mSetAchieveWantCount[5]);
        
    }

    public void Complete5()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[5] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Achievements 6 to 8 use mSetPlayGameCount as progress.
    /// </summary>
    public void Popup6()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[6] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(6, tComplete, CDataManager.GetInst().mSetPlayGameCount, CDataManager.GetInst().mSetAchieveWantCount[6]);
    }

    /// <summary>
    /// Same steps as Complete0, applied to entry 6.
    /// </summary>
    public void Complete6()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[6] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 7 also uses mSetPlayGameCount, with target index 7.
    /// </summary>
    public void Popup7()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[7] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(7, tComplete, CDataManager.GetInst().mSetPlayGameCount, CDataManager.GetInst().mSetAchieveWantCount[7]);
    }

    public void Complete7()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[7] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 8, the last one driven by mSetPlayGameCount.
    /// </summary>
    public void Popup8()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[8] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(8, tComplete, CDataManager.GetInst().mSetPlayGameCount, CDataManager.GetInst().mSetAchieveWantCount[8]);
        
    }

    public void Complete8()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[8] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Achievements 9 to 11 use mSetTotalMoney as progress. Every CompleteN raises that value by
    /// the reward amount.
    /// </summary>
    public void Popup9()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[9] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(9, tComplete, CDataManager.GetInst().mSetTotalMoney, CDataManager.GetInst().mSetAchieveWantCount[9]);
        
    }

    /// <summary>
    /// Same payout as Complete0. The reward also raises mSetTotalMoney, the progress value of this
    /// achievement and of 10 and 11.
    /// </summary>
    public void Complete9()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[9] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 10 also uses mSetTotalMoney, with target index 10.
    /// </summary>
    public void Popup10()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[10] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(10, tComplete, CDataManager.GetInst().mSetTotalMoney, CDataManager.GetInst().mSetAchieveWantCount[10]);
    }

    public void Complete10()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[10] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 11, the last one driven by mSetTotalMoney.
    /// </summary>
    public void Popup11()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[11] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(11, tComplete, CDataManager.GetInst().mSetTotalMoney, CDataManager.GetInst().mSetAchieveWantCount[11]);
    }

    public void Complete11()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[11] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Achievements 12 and 13 use mSetHighScore as progress.
    /// </summary>
    public void Popup12()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[12] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(12, tComplete, CDataManager.GetInst().mSetHighScore, CDataManager.GetInst().mSetAchieveWantCount[12]);
        
    }

    /// <summary>
    /// Same steps as Complete0, applied to entry 12.
    /// </summary>
    public void Complete12()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[12] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Entry 13 also uses mSetHighScore, with target index 13.
    /// </summary>
    public void Popup13()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[13] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(13, tComplete, CDataManager.GetInst().mSetHighScore, CDataManager.GetInst().mSetAchieveWantCount[13]);
        
    }

    public void Complete13()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[13] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }
    
    /// <summary>
    /// Achievement 14 uses mSetClearAdv as progress against mSetAchieveWantCount[14].
    /// </summary>
    public void Popup14()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(true);
        int tComplete = 0;
        
        if (CDataManager.GetInst().mSetAchievList[14] == 2)
        {
            tComplete = 2;
        }
        PupUpWindowSetting(14, tComplete, CDataManager.GetInst().mSetClearAdv, CDataManager.GetInst().mSetAchieveWantCount[14]);
        
    }

    /// <summary>
    /// Same steps as Complete0 for entry 14, the last entry BtnSetting handles.
    /// </summary>
    public void Complete14()
    {
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mSetMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetTotalMoney += CDataManager.GetInst().mAchieveCompleteMoney;
        CDataManager.GetInst().mSetAchievList[14] = 2;
            
        CDataManager.GetInst().AchieveTotalMoneyCheck();

        BtnSetting();
        CDataManager.GetInst().AchievementsSave();    
        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Only hides the window. Its title, labels, bar and marker keep their last values until the
    /// next PopupN writes them all again.
    /// </summary>
    public void ClosedPopUp()
    {
        CSound.GetInst().PlaySound(2, false);
        mPopUpWindow.SetActive(false);
    }

}
