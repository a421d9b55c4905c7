/*
 * Ends the round when a CutPoint-tagged collider enters this 2D trigger. The state check stops a
 * second GameOver call if the state is already GameOver.
 */
using UnityEngine;

public class CGameOver : MonoBehaviour
{
    private CSceneMain mScene;

    void Start()
    {
        mScene = FindObjectOfType<CSceneMain>();
    }
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "CutPoint")
        {
            if(mScene.mState != CSceneMain.State.GameOver)
            { 
                mScene.GameOver();
            }
        }
    }
}
