/*
 * Runs the shop scene, where the player browses every cat slot, equips owned cats and buys a
 * random unowned one. Start instantiates each prefab in mCatsList with a lock overlay, all hidden,
 * and then shows the equipped cat. Browsing hides the current pair, moves nowCatNumber with
 * wraparound and shows the new cat, plus its lock if it is unowned. After each change,
 * SettingCatBtn and SettingBackground redraw the screen from mHaveCats and mSetCat, and purchases
 * are written back to CDataManager and saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CSceneShop : MonoBehaviour
{

    public GameObject mCatPanelUI;

    public GameObject mBackGroundPanelUI;

    public GameObject mThisCanvas;

    /// <summary>
    /// setCatNumber is the equipped index read in Start. nowCatNumber is the slot on screen, which
    /// browsing changes without equipping.
    /// </summary>
    int setCatNumber;
    int nowCatNumber;


    public Image mBackGround;

    public GameObject[] mCats;
    public GameObject[] mLocks;


    public Text mMoneyTxt;

    public GameObject[] mStateBtns;

    public Text mPriceCat;

    public GameObject mBuyOkTxt;
    public GameObject mBuyNotOkTxt;

    public GameObject mBtnRandomCatBuy;
    public GameObject mBtnRandomCatNotBuy;

    public GameObject mCatGachaUI;
    public GameObject mGachaBox;

    public GameObject mBtnGoGacha;
    public GameObject mBtnCloseGacha;

    public Image mSoundBtnImage;
    public Sprite[] mSoundBtnState = new Sprite[2];

    /// <summary>
    /// The index picked by the most recent random draw.
    /// </summary>
    public int mRandomSelect;
    public GameObject mRandomDrawCanvas;
    public GameObject mRandomSelectingCatPlace;

    // Start is called before the first frame update
    void Start()
    {
        // The looped sound starts only when sound is enabled and it is not already playing, so an
        // arriving scene keeps it running without a restart.
        if(CDataManager.GetInst().mSetSound == true && CSound.GetInst().mSoundsAry[0].isPlaying == false)
        {
            CSound.GetInst().PlaySound(1, true);
        }

        mThisCanvas = FindObjectOfType<CSceneShop>().gameObject;

        setCatNumber = CDataManager.GetInst().mSetCat;
        nowCatNumber = setCatNumber;

        // The arrays are fixed at mMaxCatCount (18) slots. mCatsList must not hold more entries,
        // and next/back wrap over all of them, so every slot needs a cat.
        mCats = new GameObject[CDataManager.GetInst().mMaxCatCount];
        mLocks = new GameObject[CDataManager.GetInst().mMaxCatCount];

        // A slot whose prefab is null stays null. mCats, mLocks and mHaveCats all share the same
        // cat index.
        for (int i = 0; i < CDataManager.GetInst().mCatsList.Count; i++)
        {
            if (CDataManager.GetInst().mCatsList[i] != null)
            {
                mCats[i] = Instantiate(CDataManager.GetInst().mCatsList[i], mCatPanelUI.transform);

                mLocks[i] = Instantiate(Resources.Load<GameObject>("Prefabs/PFLocked"), mCatPanelUI.transform);

                mCats[i].SetActive(false);

                mLocks[i].SetActive(false);
            }
        }

        //현재 장착 고양이 활성
        mCats[setCatNumber].SetActive(true);

        //현재 장착인 고양이에 따른 버튼 처리
        SettingCatBtn();

        //현재 고양이에 따른 배경 처리
        SettingBackground();

        //보유고양이 개수 체크
        int HaveCatCount = 0;
        for (int i = 0; i < CDataManager.GetInst().mHaveCats.Length; i++)
        {
            if (CDataManager.GetInst().mHaveCats[i] == 1)
            {
                HaveCatCount++;
            }
        }
        // The three outcomes below are repeated in OnClickCatBuyBtn and OnClickCloseCatGachaUI.
        // With price 100 and 12 of 18 owned, money 150 shows Buy and money 50 shows NotBuy; with
        // 18 of 18 owned, both are hidden whatever the money.
        if (CDataManager.GetInst().mSetMoney >= CDataManager.GetInst().mRandomDrawCatPrice)
        {
            if (HaveCatCount < CDataManager.GetInst().mHaveCats.Length)
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(true);
            }
            else
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(false);
            }
        }
        else
        {
            mBtnRandomCatNotBuy.SetActive(true);
            mBtnRandomCatBuy.SetActive(false);

            if (HaveCatCount >= CDataManager.GetInst().mHaveCats.Length)
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(false);
            }
        }

        mCatGachaUI.SetActive(false);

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
    void Update()
    {
        // The balance label is rewritten every frame, so the deduction in OnClickRandomDrawCat
        // shows up without an explicit refresh.
        mMoneyTxt.text = CDataManager.GetInst().mSetMoney.ToString();

        if (Application.platform == RuntimePlatform.Android)
        {
            // Escape goes back to the main scene on Android, once for each press.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnClickBackScene();
            }
        }
    }

    /// <summary>
    /// Hides the shown cat and its lock first, so only one pair is visible, then steps forward and
    /// wraps from the last slot to 0; with 18 slots, 17 goes to 0.
    /// </summary>
    public void OnClickNextCat()
    {
        CSound.GetInst().PlaySound(2, false);
        //number+1 에 해당하는 오브젝트 찾기,활성
        mCats[nowCatNumber].SetActive(false);
        mLocks[nowCatNumber].SetActive(false);

        nowCatNumber++;
        if (nowCatNumber >= mCats.Length)
        {
            nowCatNumber = 0;
        }

        mCats[nowCatNumber].SetActive(true);

        // The lock overlay shows only for a cat that is not owned.
        if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 0)
        {
            mLocks[nowCatNumber].SetActive(true);
        }

        //배경 처리
        SettingBackground();
        //버튼 처리
        SettingCatBtn();
    }

    /// <summary>
    /// Mirror of OnClickNextCat: it steps back and wraps from 0 to the last slot, which is 17 with
    /// 18 slots.
    /// </summary>
    public void OnClickBackCat()
    {
        CSound.GetInst().PlaySound(2, false);
        mCats[nowCatNumber].SetActive(false);
        mLocks[nowCatNumber].SetActive(false);

        nowCatNumber--;
        if (nowCatNumber < 0)
        {
            nowCatNumber = mCats.Length - 1;
        }
        mCats[nowCatNumber].SetActive(true);

        if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 0)
        {
            mLocks[nowCatNumber].SetActive(true);
        }

        //배경처리
        SettingBackground();
        //버튼 처리
        SettingCatBtn();
    }
    /// <summary>
    /// Marks the shown cat as owned, equips it, stores the new owned count and refreshes the draw
    /// buttons by the rule in Start. It then saves, hides the lock and redraws the state button and
    /// background. The achievement checks run after mSetHaveCatCount is stored.
    /// </summary>
    public void OnClickCatBuyBtn()
    {
        CSound.GetInst().PlaySound(2, false);
        CSound.GetInst().PlaySound(4, false);
        CDataManager.GetInst().mHaveCats[nowCatNumber] = 1;

        //보유고양이 개수 체크
        int HaveCatCount = 0;
        for (int i =0; i < CDataManager.GetInst().mHaveCats.Length;i++)
        {
            if(CDataManager.GetInst().mHaveCats[i] == 1)
            {
                HaveCatCount++;
            }
        }
        CDataManager.GetInst().mSetHaveCatCount = HaveCatCount;

        CDataManager.GetInst().mSetCat = nowCatNumber;

        //보유고양이 개수 체크
        int catCount = 0;
        for (int i = 0; i < CDataManager.GetInst().mHaveCats.Length; i++)
        {
            if (CDataManager.GetInst().mHaveCats[i] == 1)
            {
                catCount++;
            }
        }
        if (CDataManager.GetInst().mSetMoney >= CDataManager.GetInst().mRandomDrawCatPrice)
        {
            if (catCount < CDataManager.GetInst().mHaveCats.Length)
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(true);
            }
            else
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(false);
            }
        }
        else
        {
            mBtnRandomCatNotBuy.SetActive(true);
            mBtnRandomCatBuy.SetActive(false);

            if (catCount >= CDataManager.GetInst().mHaveCats.Length)
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(false);
            }
        }

        CDataManager.GetInst().SaveData();

        mLocks[nowCatNumber].SetActive(false);

        SettingCatBtn();

        SettingBackground();

        CDataManager.GetInst().AchieveCatCountCheck();

        CDataManager.GetInst().AchievementsSave();
    }
    /// <summary>
    /// Equips the shown cat and saves. For an owned cat, SettingCatBtn then shows the equipped
    /// button, because nowCatNumber now equals mSetCat.
    /// </summary>
    public void OnClickSettingCatBtn()
    {
        CSound.GetInst().PlaySound(2, false);
        CDataManager.GetInst().mSetCat = nowCatNumber;
        CDataManager.GetInst().SaveData();
        SettingCatBtn();
    }
    public void SetOffMessage()
    {
        mBuyNotOkTxt.SetActive(false);
    }

    /// <summary>
    /// Hides all three state buttons, then shows at most one: index 2 when the shown cat is owned
    /// and equipped, index 1 when it is owned but not equipped. An unowned cat leaves all three
    /// hidden.
    /// </summary>
    public void SettingCatBtn()
    {
        mStateBtns[0].SetActive(false);
        mStateBtns[1].SetActive(false);
        mStateBtns[2].SetActive(false);

        if (nowCatNumber == CDataManager.GetInst().mSetCat)
        {  
            if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 1)
            {
                mStateBtns[2].SetActive(true);
            }
        }
        else if(nowCatNumber != CDataManager.GetInst().mSetCat)
        {
            if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 1)
            {
                mStateBtns[1].SetActive(true);
            }
            else if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 0)
            {
                mStateBtns[0].SetActive(false);
            }
        }
    }

    public void SettingRandomCatBuyBtn()
    {
       
    }

    public void OnClickOpenCatGachaUI()
    {
        CSound.GetInst().PlaySound(2, false);
        mCatGachaUI.SetActive(true);
    }
    /// <summary>
    /// The draw buttons are recomputed before the popup closes, because a draw inside it may have
    /// spent money and added a cat.
    /// </summary>
    public void OnClickCloseCatGachaUI()
    {
        CSound.GetInst().PlaySound(2, false);

        //보유고양이 개수 체크
        int catCount = 0;
        for (int i = 0; i < CDataManager.GetInst().mHaveCats.Length; i++)
        {
            if (CDataManager.GetInst().mHaveCats[i] == 1)
            {
                catCount++;
            }
        }
        if (CDataManager.GetInst().mSetMoney >= CDataManager.GetInst().mRandomDrawCatPrice)
        {
            if (catCount < CDataManager.GetInst().mHaveCats.Length)
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(true);
            }
            else
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(false);
            }
        }
        else
        {
            mBtnRandomCatNotBuy.SetActive(true);
            mBtnRandomCatBuy.SetActive(false);

            if (catCount >= CDataManager.GetInst().mHaveCats.Length)
            {
                mBtnRandomCatNotBuy.SetActive(false);
                mBtnRandomCatBuy.SetActive(false);
            }
        }

        mCatGachaUI.SetActive(false);
    }

    /// <summary>
    /// Charges the price, picks an unowned index, marks it owned and starts the CCatGacha animation
    /// with that index. It then shows and equips the drawn cat and saves.
    /// </summary>
    public void OnClickRandomDrawCat()
    {
        CSound.GetInst().PlaySound(2, false);
        // A draw needs the price and an unowned cat among the ones drawn, index 1 up to Count-1.
        if (CDataManager.GetInst().mSetMoney < CDataManager.GetInst().mRandomDrawCatPrice
            || System.Array.IndexOf(CDataManager.GetInst().mHaveCats, 0, 1, CDataManager.GetInst().mCatsList.Count - 1) < 0)
        {
            return;
        }
        mBtnGoGacha.SetActive(false);
        mBtnCloseGacha.SetActive(false);

        // The browsed cat is hidden so that the drawn cat replaces it on screen.
        mCats[nowCatNumber].SetActive(false);
        mLocks[nowCatNumber].SetActive(false);

        // The guard above confirmed the balance covers the price, so the balance cannot drop below
        // zero at this step.
        CDataManager.GetInst().mSetMoney -= CDataManager.GetInst().mRandomDrawCatPrice;
        // Rejection sampling: the check above leaves some index from 1 up to Count-1 at 0. Index 0
        // is never drawn.
        while (true)
        {
            // The int overload of Random.Range excludes its upper bound, which keeps the pick
            // inside mCatsList.
            mRandomSelect = Random.Range(1, CDataManager.GetInst().mCatsList.Count);
            if (CDataManager.GetInst().mHaveCats[mRandomSelect] == 0)
            {
                break;
            }             
        }

        CDataManager.GetInst().mHaveCats[mRandomSelect] = 1;
        

        mGachaBox.GetComponent<Animator>().SetTrigger("Gacha_On");
        mGachaBox.GetComponent<CCatGacha>().SettingRandomCatNumberSetting(mRandomSelect);

        //보유고양이 개수 체크
        int HaveCatCount = 0;
        for (int i = 0; i < CDataManager.GetInst().mHaveCats.Length; i++)
        {
            if (CDataManager.GetInst().mHaveCats[i] == 1)
            {
                HaveCatCount++;
            }
        }
        
        
        mCats[mRandomSelect].SetActive(true);
        nowCatNumber = mRandomSelect;

        
        mLocks[mRandomSelect].SetActive(false);

        CDataManager.GetInst().mSetCat = nowCatNumber;
        CDataManager.GetInst().mSetHaveCatCount = HaveCatCount;

        CDataManager.GetInst().SaveData();
        SettingCatBtn();
        SettingBackground();


        // Only the Buy button is updated here. It stays on when cats remain and the balance still
        // covers another draw: with price 100, money 250 before the draw and 150 after, and 17 of
        // 18 owned, it stays on.
        int notHaveCatCount = CDataManager.GetInst().mHaveCats.Length - HaveCatCount;
        if (notHaveCatCount > 0 && CDataManager.GetInst().mSetMoney >= CDataManager.GetInst().mRandomDrawCatPrice)
        {
            mBtnRandomCatBuy.SetActive(true);
        }
        else
        {
            mBtnRandomCatBuy.SetActive(false);
        }

        CDataManager.GetInst().AchieveCatCountCheck();

        CDataManager.GetInst().AchievementsSave();
    }


    /// <summary>
    /// An owned cat uses background 0 and an unowned one background 1; any other mHaveCats value
    /// leaves the sprite unchanged.
    /// </summary>
    public void SettingBackground()
    {
        if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 1)
        {
            mBackGround.sprite = CDataManager.GetInst().mBackGroundsList[0];
        }
        if (CDataManager.GetInst().mHaveCats[nowCatNumber] == 0)
        {
            mBackGround.sprite = CDataManager.GetInst().mBackGroundsList[1];
        }
    }

    /// <summary>
    /// The mute helpers flip mSetSound, so SaveData stores the new setting.
    /// </summary>
    public void OnClickSound()
    {
        CSound.GetInst().PlaySound(2, false);        
        if(CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllMuteSound();
            mSoundBtnImage.sprite = mSoundBtnState[1];
        }
        else if(!CDataManager.GetInst().mSetSound)
        {
            CSound.GetInst().AllUnMuteSound();
            mSoundBtnImage.sprite = mSoundBtnState[0];
        }

        CDataManager.GetInst().SaveData();
    }

    /// <summary>
    /// Shows the refusal message for 2 s. Each click schedules its own SetOffMessage, so clicks at
    /// 0 s and 1.5 s both hide it at 2 s.
    /// </summary>
    public void OnClickNotBuyCatBtn()
    {
        mBuyNotOkTxt.SetActive(true);
        Invoke("SetOffMessage", 2.0f);
    }

    public void OnClickBackScene()
    {
        CSound.GetInst().PlaySound(2, false);
        SceneManager.LoadScene("SceneMain");
    }
  


}
