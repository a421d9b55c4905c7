/*
 * Drives the cut-line indicator. The check-point image stays hidden until SceneMain is loaded and
 * the scene reaches Start. ChangeCutImage flashes the second icon and the yellow line colour, then
 * restores both 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CPaperState : MonoBehaviour
{
    public GameObject mCheckPointImage;

    private CSceneMain  mScene;
    
    public Sprite[]  mCutImage    = new Sprite[2];
    public Color[]   mLineColor   = new Color[2];
    public Image     mCutIcon;


    void Start()
    {
        mCheckPointImage.SetActive(false);
        mScene = FindObjectOfType<CSceneMain>();
        mCutIcon.sprite = mCutImage[0];

        // Colours set here override any values the array held before Start.
        mLineColor[1]   = new Color(0.98039216f, 1f, 0f, 1f);
        mLineColor[0]   = new Color(0.19607843f, 0.039215688f, 0.78431374f, 0.78431374f);

    }

    private void Update ()
    {
		// Limits the mScene state read to SceneMain, where the CSceneMain lookup from Start is
		// expected to succeed.
		if(Application.loadedLevelName == "SceneMain")
        {
            if(mScene.mState == CSceneMain.State.Start)
                mCheckPointImage.SetActive(true);
        }
    }

    public void ChangeCutImage()
    {
        mCutIcon.sprite = mCutImage[1];
        mCheckPointImage.GetComponent<Image>().color = mLineColor[1];

        // Invoke looks up the method by its name string, so renaming ReturnCutImage breaks the
        // restore without any error at build time.
        Invoke("ReturnCutImage",0.2f);
    }

    public void ReturnCutImage()
    {
        mCheckPointImage.GetComponent<Image>().color = mLineColor[0];
        mCutIcon.sprite = mCutImage[0];
    }
}
