using UnityEngine;

public class CCat : MonoBehaviour
{
    private Animator mCatAnimator = null;
    private CSceneMain mSceneMain = null;
    public int mIndex = 0;
    void Start()
    {
        this.mCatAnimator = GetComponent<Animator>();
        this.mSceneMain = FindObjectOfType<CSceneMain>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //고양이들 애니메이션
    public void RandomSelectIdleAni()
    {
        // Plays only on SceneMain while the main scene's state is Ready.
        if(Application.loadedLevelName == "SceneMain" && this.mSceneMain.mState != CSceneMain.State.Rolling && this.mSceneMain.mState == CSceneMain.State.Ready)
        {
            // Integer Range excludes 5, giving 0 to 4; folding 4 into 0 gives Idle0 two draws in
            // five and Idle1 to Idle3 one each.
            this.mIndex = Random.Range(0, 5);
            if (this.mIndex == 4) { this.mIndex = 0; }
            this.mCatAnimator.SetTrigger("Idle" + this.mIndex);
        }
    }
}
