using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The gift button's rewarded ad; only an ad watched to the end pays mADVWatchingMoney.
/// </summary>
public class UnityAdsHelper : MonoBehaviour
{
    public string mGameId;
    public string mRewardedPlacementId;

    void Start()
    {
        Advertisement.Initialize(mGameId);
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady(mRewardedPlacementId))
        {
            ShowOptions tOptions = new ShowOptions();
            tOptions.resultCallback = HandleShowResult;
            Advertisement.Show(mRewardedPlacementId, tOptions);
        }
    }

    private void HandleShowResult(ShowResult tResult)
    {
        if (tResult == ShowResult.Finished)
        {
            FindObjectOfType<CSceneMain>().MoneyUpDown(CDataManager.GetInst().mADVWatchingMoney);
            CDataManager.GetInst().AchievementsSave();
            CDataManager.GetInst().SaveData();
        }
    }
}
