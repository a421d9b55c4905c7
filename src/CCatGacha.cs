/*
 * Drives the shop's cat gacha popup. A caller first stores a cat index, then GachaCatSetting shows
 * the gacha cat and the image at that index. ResetSetting hides every image, clears the index,
 * fires the Gacha_Off animator trigger and tells the shop scene to close the gacha UI. It then
 * re-shows both buttons and hides the popup. Three sound methods, grouped under an animation-event
 * region, play attack-cat sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCatGacha : MonoBehaviour
{
    //상점에서 고양이 판매하기
    public int mRandomCatNumberSetting = 0;
    public GameObject mGachaCat = null;
    public GameObject mBtnGoGacha = null;
    public GameObject mBtnCloseGacha = null;
    public GameObject mAllGachaUI = null;

    /// <summary>
    /// Every entry must be assigned, since Start and ResetSetting deactivate each one without a
    /// null check.
    /// </summary>
    public Image[] mCatsImages = new Image[18];
    
    void Start()
    {
        for (int i = 0; i < this.mCatsImages.Length; i++)
            this.mCatsImages[i].gameObject.SetActive(false);

        this.mGachaCat.SetActive(false);
    }

    void Update()
    {
        
    }
    
    public void SettingRandomCatNumberSetting(int tSettingNumber)
    {
        this.mRandomCatNumberSetting = tSettingNumber;
    }

    public void GachaCatSetting()
    {
        this.mGachaCat.SetActive(true);
        // Only the stored index is shown; its range is not checked here.
        this.mCatsImages[this.mRandomCatNumberSetting].gameObject.SetActive(true);
    }

    public void ResetSetting()
    {
        for (int i = 0; i < this.mCatsImages.Length; i++)
            this.mCatsImages[i].gameObject.SetActive(false);

        this.mRandomCatNumberSetting = 0;
        GetComponent<Animator>().SetTrigger("Gacha_Off");
        FindObjectOfType<CSceneShop>().OnClickCloseCatGachaUI();
        this.mBtnCloseGacha.SetActive(true);
        this.mBtnGoGacha.SetActive(true);
        this.mGachaCat.SetActive(false);
        this.mAllGachaUI.SetActive(false);
    }

#region GachaAnimation_Event_Sound
    public void GachaAniBoxSoundPlay()
    {
        CSound.GetInst().PlaySound((int)CSound.ESOUND_ID.ATTACK_CAT_1, false);
    }

    public void GachaAniCatJumpSoundPlay()
    {
        CSound.GetInst().PlaySound((int)CSound.ESOUND_ID.ATTACK_CAT_2, false);
    }

    public void GachaAniLastCatSoundPlay()
    {
        CSound.GetInst().PlaySound((int)CSound.ESOUND_ID.ATTACK_CAT_3, false);
    }
#endregion
}
