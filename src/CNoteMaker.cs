/*
 * Spawns falling blocks at this object's position, but only while the scene is Rolling. It works
 * on a countdown. The spawn interval, block type and fall speed all depend on the current score.
 * Each spawn also makes a hand through CHandSetting and parents the new block under the CSceneMain
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CNoteMaker : MonoBehaviour
{
    public GameObject MotherCanvas;
    private CSceneMain mScene;

    public float ScreenHeight;
    public float tCanvasSpeed;
    public float RegenTime = 2f;
    public GameObject[] AttackTile = new GameObject[3];

    void Start ()
    {
        MotherCanvas = FindObjectOfType<CSceneMain>().gameObject;
        mScene = FindObjectOfType<CSceneMain>();
        ScreenHeight = Screen.height;
        // Scales speeds to a 600-pixel reference height, so a 1200-pixel screen gives a factor of
        // 2.
        tCanvasSpeed = ScreenHeight / 600f;
    }

    void Update ()
    {
        if(mScene.mState == CSceneMain.State.Rolling)
        {
        // Counts down only while Rolling, so the first spawn comes 2 seconds into the Rolling
        // state.
        RegenTime -= Time.deltaTime;

            if(RegenTime <= 0)
            {
              Regen();
              RegenTime = NoteRegenTimeSetting();
            }  
        }
    }
    /// <summary>
    /// The interval range shrinks as score rises. For example, a score of 15 gives a random time
    /// between 0.6 and 1.2 seconds.
    /// </summary>
    public float NoteRegenTimeSetting()
    {
        float tTime = 0f;
        int tScore = mScene.mScore;

        if (tScore >= 0 && tScore < 10)
        {
           tTime =  Random.Range(0.8f, 1.6f);
        }
        else if(tScore >= 10 && tScore < 20)
        {
           tTime =  Random.Range(0.6f, 1.2f);
        }
        else if (tScore >= 20 && tScore < 40)
        {
           tTime = Random.Range(0.5f, 1.0f);
        }
        else if (tScore >= 40)
        {
           tTime =  Random.Range(0.4f, 1.0f);
        }    
        return tTime;
    }

    public GameObject BlockSetting()
    {
        int tBlockNumber = 0;
        int tScore = mScene.mScore;

        // Block 0 is used alone below a score of 7, and block 2 alone from a score of 60.
        if(tScore >= 0 && tScore < 7)
        {
            tBlockNumber = 0;
        }
        else if (tScore >= 7 && tScore < 15)
        {
            // The int overload's upper bound is exclusive, so this yields 0 or 1.
            tBlockNumber =Random.Range(0, 2);
        }
        else if (tScore >= 15 && tScore < 60)
        {
            // Yields 1 or 2.
            tBlockNumber = Random.Range(1, 3);
        }
        else if (tScore >= 60)
        {
            tBlockNumber = 2;
        }

        return AttackTile[tBlockNumber];
    }
    public float NoteSpeedSetting()
    {
        float tSpeed = 0f;
        int tScore = mScene.mScore;

        if(tScore >= 0 && tScore < 8)
        {
            // The int overload gives whole numbers from 150 to 299, and the result is scaled by
            // tCanvasSpeed at the end. For example, a score of 30 gives 300 to 419 times the
            // factor.
            tSpeed = Random.Range(150, 300);
        }
        else if (tScore >= 8 && tScore < 15)
        {
            tSpeed = Random.Range(170, 350);
        }
        else if (tScore >= 15 && tScore < 25)
        {
            tSpeed = Random.Range(220, 400);
        }
        else if (tScore >= 25 && tScore < 40)
        {
            tSpeed = Random.Range(300, 420);
        }
        else if (tScore >= 40 && tScore < 60)
        {
            tSpeed = Random.Range(320, 550);
        }
        else if (tScore >= 60 && tScore < 100)
        {
            tSpeed = Random.Range(350, 600);
        }
        else if (tScore >= 100)
        {
            tSpeed = Random.Range(400, 700);
        }

        return tSpeed * tCanvasSpeed ;
    }

    public void Regen()
    {
        // Runs on every spawn, so each block is paired with one hand.
        Object.FindObjectOfType<CHandSetting>().MakeHand();

        GameObject tTileBlock = BlockSetting();
        float tSpeed = NoteSpeedSetting();
       
        // The speed is written to the prefab before Instantiate, so the clone starts with it.
        tTileBlock.GetComponent<CNoteBlock>().SetSpeed(tSpeed);

        Instantiate(tTileBlock, this.transform.position, Quaternion.identity, MotherCanvas.transform);
       
    }
    
} 
