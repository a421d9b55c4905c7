/*
 * Loads or creates saved data, prepares sound from the scene's CSoundBundle, then after mDelayTime
 * seconds opens SceneMain with sound 1 looping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CSceneLogoNLoading : MonoBehaviour 
{
    public float mDelayTime = 2.5f;
	// Use this for initialization
	void Start () 
    {
        CDataManager.GetInst().BuildData();    
        NormalBuildUp();

        CSound.GetInst().SetSoundFile(FindObjectOfType<CSoundBundle>()); 
        // This line reads mSounds straight from the FindObjectOfType result, so it throws when the
        // scene has no CSoundBundle.
        CSound.GetInst().CreateSound(FindObjectOfType<CSoundBundle>().mSounds.Length);   
        CSound.GetInst().BuildSound();
        CDataManager.GetInst().AllAchieveCheck();
        CSound.GetInst().AllStopSound();

        // Invoke finds NextSceneLoad by its name string, so renaming that method stops the scene
        // change.
        Invoke("NextSceneLoad",mDelayTime);
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void NormalBuildUp()
    {
        if (PlayerPrefs.HasKey("MySetting"))
        {
            CDataManager.GetInst().LoadData();  
        }
        else
        {
            // With no saved settings, defaults are saved and then read back, so both paths end in
            // LoadData.
            CDataManager.GetInst().SetDefaultData();
            CDataManager.GetInst().SaveData();
            CDataManager.GetInst().LoadData();
        }
        
        if (PlayerPrefs.HasKey("MyAchievements"))
        {
            CDataManager.GetInst().AchievementsLoad();
        }
        else 
        {
            CDataManager.GetInst().SetDefaultAchiev();
            CDataManager.GetInst().AchievementsSave();
            CDataManager.GetInst().AchievementsLoad();   
        }        
    }

    public void RestartData() 
    {
        CDataManager.GetInst().SetDefaultData();
        CDataManager.GetInst().SaveData();
        CDataManager.GetInst().LoadData();

        CDataManager.GetInst().SetDefaultAchiev();
        CDataManager.GetInst().AchievementsSave();
        CDataManager.GetInst().AchievementsLoad();
    }



    public void NextSceneLoad()
    {
        CSound.GetInst().PlaySound(1, true);

        // Mutes right after starting the looped sound when the saved setting has sound off.
        if (CDataManager.GetInst().mSetSound == false)
        {
            CSound.GetInst().AllMuteSound();
        }

        SceneManager.LoadScene("SceneMain");
    }

}
