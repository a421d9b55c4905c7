/*
 * Serializable record of play counters, money and score totals, plus achievement slots.
 */
using UnityEngine;

[System.Serializable]
public class CAchievementsData
{
    public int mPlayGameCount;
    public int mClearAdv;
    public int mTotalMoney;
    public int mTotalScore;
    public int[] mAchievList = new int[15];
}
