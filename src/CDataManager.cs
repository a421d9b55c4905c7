/*
 * Holds the game's shared state in one lazily created instance. That state covers the asset lists
 * that BuildData loads, the core save fields (cat, high score, money, owned cats, sound) and the
 * achievement counters and states. SaveData and LoadData round-trip the core fields as JSON under
 * the PlayerPrefs key "MySetting". AchievementsSave and AchievementsLoad do the same for the
 * counters under "MyAchievements", so either blob can be written or reset alone. AllAchieveCheck
 * compares counters with the threshold table and marks reached entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CDataManager
{
    /// <summary>
    /// Protected, so other code goes through GetInst. The null assignment runs before GetInst
    /// stores the new object, so it does not undo the stored instance.
    /// </summary>
    protected CDataManager()
    {
        mInstance = null;
    }
    /// <summary>
    /// Created on the first GetInst call and kept for the life of the process.
    /// </summary>
    private static CDataManager mInstance = null;

    /// <summary>
    /// Filled by BuildData, where index i holds the asset whose resource name ends in i.
    /// </summary>
    public List<GameObject> mCatsList;
    public List<GameObject> mPapersList;
    public List<Sprite> mBackGroundsList;
    public List<GameObject> mHandList;

    public int    mSetCat;
    public int    mSetHighScore;
    public int    mSetMoney;
    public bool   mIsSave;
    public bool   mIsReset;
    public bool   mIsOnBanner;
    public bool   mSetSound = true;
    public int    mSetPlayGameCount;
    public int    mSetClearAdv;
    public int    mSetHaveCatCount;
    public int    mSetTotalMoney;
    public int    mSetTotalScore;
    public int    mADVCount;
    /// <summary>
    /// BuildData loads this many cat prefabs. It matches the 18 entries of mHaveCats here and in
    /// CSaveData, so one cat index is valid in all three.
    /// </summary>
    public int    mMaxCatCount = 18;
    private int   mMaxPaperCount = 10;
    private int   mMaxBackGroundCount = 10;
    private int   mMaxHandCount = 5;
    /// <summary>
    /// An entry of 1 means that cat is owned. SaveData and LoadData count only entries equal to 1.
    /// </summary>
    public int[]  mHaveCats = new int[18];
    /// <summary>
    /// Each entry holds an achievement state by index. The check methods only ever raise 0 to 1,
    /// and they leave an entry at 2 untouched.
    /// </summary>
    public int[]  mSetAchievList = new int[15];
    /// <summary>
    /// Thresholds are matched to mSetAchievList by index, so both arrays must keep 15 entries in
    /// the same order.
    /// </summary>
    public int[] mSetAchieveWantCount = new int[] { 250, 1000, 2500, 5, 10, 18 , 10, 100, 1000, 1000, 2500, 7777, 30, 100,1 };
    //목표점수(3)//보유수(3)//플레이 횟수(3)//누적 골드(3)//최고기록(2)//광고 제거(1) 총 15개


    public int mRandomDrawCatPrice = 300; //랜덤 가챠 뽑기 가격
    public int mAchieveCompleteMoney = 100;
    public int mADVWatchingMoney = 50;

    /// <summary>
    /// Fields keep their declared defaults until BuildData, LoadData or the SetDefault methods run.
    /// </summary>
    public static CDataManager GetInst()
    {
        if (mInstance == null)  mInstance = new CDataManager();
        return mInstance;
    }
    
    /// <summary>
    /// Each call replaces all four lists, so calling it again reloads everything. Resources.Load
    /// returns null for a missing path, which leaves a null in that slot rather than shortening the
    /// list.
    /// </summary>
    public void BuildData()
    {
        mCatsList = new List<GameObject>();
        mPapersList = new List<GameObject>();
        mBackGroundsList = new List<Sprite>();
        mHandList = new List<GameObject>();

        // Loads names "Prefabs/PFCat0" up to "Prefabs/PFCat17" for the 18 cats.
        for (int i = 0; i < mMaxCatCount; i++)    mCatsList.Add(Resources.Load<GameObject>("Prefabs/PFCat" + i));
        for (int i = 0; i < mMaxPaperCount; i++)  mPapersList.Add(Resources.Load<GameObject>("Prefabs/PFPaper" + i));
        for (int i = 0; i < mMaxBackGroundCount; i++)  mBackGroundsList.Add(Resources.Load<Sprite>("Sprite/Background" + i));
        for (int i = 0; i < mMaxHandCount; i++)  mHandList.Add(Resources.Load<GameObject>("Prefabs/PFHand" + i));
    }
    
    public void SaveData()
    {
        CSaveData tData = new CSaveData();
        tData.mCat         = mSetCat;
        tData.mHighScore   = mSetHighScore;
        tData.mMoney       = mSetMoney;
        // The array is shared by reference, but ToJson below serializes it within the same call.
        tData.mHaveCats    = mHaveCats;
        tData.mIsSound     = mSetSound;

        // For example, mHaveCats starting {1,0,1} with the rest 0 gives tCatCount 2.
        int tCatCount = 0;

        for (int i=0;i< mHaveCats.Length; i++)
        {
            if (mHaveCats[i] == 1)
                tCatCount++;
        }
        tData.mHaveCatCount= tCatCount;

        string JsonData = JsonUtility.ToJson(tData);
        PlayerPrefs.SetString("MySetting", JsonData);
        // Save flushes PlayerPrefs to storage immediately instead of waiting for application exit.
        PlayerPrefs.Save();
    }
    public void AchievementsSave()
    {
        CAchievementsData tAchievementsData = new CAchievementsData();

        tAchievementsData.mClearAdv      = mSetClearAdv;
       
        tAchievementsData.mAchievList    = mSetAchievList;
        tAchievementsData.mPlayGameCount = mSetPlayGameCount;
        tAchievementsData.mTotalMoney    = mSetTotalMoney;
        tAchievementsData.mTotalScore    = mSetTotalScore;
        tAchievementsData.mAchievList    = mSetAchievList;

        string JsonData = JsonUtility.ToJson(tAchievementsData);
        PlayerPrefs.SetString("MyAchievements", JsonData);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Assumes a saved achievement list of 15 entries, because the check methods index it up to 14.
    /// </summary>
    public void AchievementsLoad()
    {
        string Jsondata = PlayerPrefs.GetString("MyAchievements");
        CAchievementsData tAchievementsData = JsonUtility.FromJson<CAchievementsData>(Jsondata);

        mSetClearAdv       = tAchievementsData.mClearAdv;
        mSetAchievList     = tAchievementsData.mAchievList;
        mSetPlayGameCount  = tAchievementsData.mPlayGameCount;
        mSetTotalMoney     = tAchievementsData.mTotalMoney;
        mSetTotalScore     = tAchievementsData.mTotalScore;
    }
    /// <summary>
    /// Expects "MySetting" to hold JSON written by SaveData.
    /// </summary>
    public void LoadData()
    {
        string Jsondata = PlayerPrefs.GetString("MySetting");
        CSaveData tSaveData = JsonUtility.FromJson<CSaveData>(Jsondata);

        mSetCat = tSaveData.mCat;
        mSetHighScore = tSaveData.mHighScore;
        mSetMoney = tSaveData.mMoney;
        mSetHaveCatCount = tSaveData.mHaveCatCount;
        mSetSound = tSaveData.mIsSound;

        int tCatCount = 0;
        // Replaces the array reference with the deserialized one, so the owned count below is
        // recomputed from loaded data. The stored mHaveCatCount is then overwritten.
        mHaveCats = tSaveData.mHaveCats;

        for (int i=0; i < mHaveCats.Length; i++)
        {
            if (tSaveData.mHaveCats[i] == 1)
                tCatCount++;
        }
        mSetHaveCatCount = tCatCount;
    }

    /// <summary>
    /// Resets only in memory. Sound and achievements are untouched, and SaveData must be called to
    /// persist the change.
    /// </summary>
    public void SetDefaultData()
    {
        mSetCat = 0;
        mSetHighScore = 0;
        mSetMoney = 0;
        // Cat 0 always starts owned, which is why the count below is 1.
        mHaveCats[0] = 1;

        for (int i = 1; i < mHaveCats.Length; i++)
        {
            mHaveCats[i] = 0;
        }

        mSetHaveCatCount = 1;
    }
  
    /// <summary>
    /// Clears entries in place, so the array keeps its length of 15.
    /// </summary>
    public void SetDefaultAchiev()
    {
        mSetClearAdv        = 0;
        mSetPlayGameCount   = 0;
        mSetTotalMoney      = 0;
        mSetTotalScore      = 0;

        for (int i = 0; i<mSetAchievList.Length; i++)
        {
            mSetAchievList[i] = 0;
        }
    }

    /// <summary>
    /// Compares total score with 250, 1000 and 2500. For example, a total of 1200 sets entries 0
    /// and 1 to 1 and leaves entry 2 as it was.
    /// </summary>
    public void AchieveScoreCheck()
    {
        if(mSetTotalScore >= mSetAchieveWantCount[0] && mSetAchievList[0] != 2 )
        mSetAchievList[0] = 1; //획득가능

        if(mSetTotalScore >= mSetAchieveWantCount[1] && mSetAchievList[1] != 2 )
        mSetAchievList[1] = 1; //획득가능

        if(mSetTotalScore >= mSetAchieveWantCount[2] && mSetAchievList[2] !=2 )
        mSetAchievList[2] = 1; //획득가능
    }

    /// <summary>
    /// Thresholds are 5, 10 and 18 cats. Here mSetHaveCatCount changes only in LoadData and
    /// SetDefaultData.
    /// </summary>
    public void AchieveCatCountCheck()
    {
        if (mSetHaveCatCount >= mSetAchieveWantCount[3]  && mSetAchievList[3] != 2 )
        mSetAchievList[3] = 1;
        
        if (mSetHaveCatCount >= mSetAchieveWantCount[4]  && mSetAchievList[4] != 2 )
        mSetAchievList[4] = 1;

        if (mSetHaveCatCount >= mSetAchieveWantCount[5]  && mSetAchievList[5] != 2 )
        mSetAchievList[5] = 1;
    }

    /// <summary>
    /// Thresholds are 10, 100 and 1000 plays.
    /// </summary>
    public void AchieveGamePlayCountCheck()
    {

       if(mSetPlayGameCount >= mSetAchieveWantCount[6] && mSetAchievList[6] != 2 )
       mSetAchievList[6] = 1;

       if (mSetPlayGameCount >= mSetAchieveWantCount[7] && mSetAchievList[7] != 2)
           mSetAchievList[7] = 1;
     
       if (mSetPlayGameCount >= mSetAchieveWantCount[8] && mSetAchievList[8] != 2)
           mSetAchievList[8] = 1;
    }
    /// <summary>
    /// Thresholds are 1000, 2500 and 7777 total money.
    /// </summary>
    public void AchieveTotalMoneyCheck()
    { 
        if(mSetTotalMoney>=mSetAchieveWantCount[9] && mSetAchievList[9] != 2)
        mSetAchievList[9] = 1;

        if (mSetTotalMoney >= mSetAchieveWantCount[10] && mSetAchievList[10] != 2)
            mSetAchievList[10] = 1;

        if (mSetTotalMoney >= mSetAchieveWantCount[11] && mSetAchievList[11] != 2)
            mSetAchievList[11] = 1;
    }
    
    /// <summary>
    /// Thresholds are a high score of 30 and of 100.
    /// </summary>
    public void AchieveHighScoreCheck()
    {
        if (mSetHighScore >= mSetAchieveWantCount[12] && mSetAchievList[12] != 2)
        mSetAchievList[12] = 1;
        
        if (mSetHighScore >= mSetAchieveWantCount[13] && mSetAchievList[13] != 2)
            mSetAchievList[13] = 1;
    }
    public void AchieveADVDeleteCheck()
    {  
       // Uses equality rather than >=, so only a value of exactly 1 marks entry 14.
       if(mSetClearAdv == mSetAchieveWantCount[14]  && mSetAchievList[14] != 2)
            mSetAchievList[14] = 1;
    }

    /// <summary>
    /// Each check touches its own indices, so the call order does not change the result.
    /// </summary>
    public void AllAchieveCheck()
    {
        AchieveScoreCheck();
        AchieveCatCountCheck();
        AchieveGamePlayCountCheck();
        AchieveTotalMoneyCheck();
        AchieveHighScoreCheck();
        AchieveADVDeleteCheck();
    }
}
