/*
 * JSON shape of the core save blob that CDataManager stores under "MySetting".
 */
using UnityEngine;

[System.Serializable]
public class CSaveData
{
    public int    mCat;
    public int    mHighScore;
    public int    mMoney;
    public int    mHaveCatCount;
    public int[]  mHaveCats = new int[18];
    public bool   mIsSound = true;
}
