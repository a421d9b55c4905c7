/*
 * Moves a block straight down toward a point one screen height below its start and destroys it
 * when it touches a GameOverBox. At speed zero the block stays still.
 */
using UnityEngine;

public class CNoteBlock : MonoBehaviour
{
    public float    mDownSpeed;
    public Vector3  mStartPos = Vector3.zero;
    public Vector3  mEndPos = Vector3.zero;

    void Start ()
    {
        int tScreen = Screen.height;
        
        mStartPos.x = transform.position.x;
        mStartPos.y = transform.position.y;
        mStartPos.z = 0f;

        mEndPos.x = transform.position.x;
        // Uses Screen.height in pixels. A block spawned at y 1920 on a 1920-pixel screen heads for
        // y 0, and MoveTowards stops exactly there.
        mEndPos.y = transform.position.y - tScreen;
        mEndPos.z = 0f;
    }
	
    void Update ()
    {
        if (mDownSpeed != 0f)
        {
            GoDownNote();
        }   
    }

    public void SetSpeed(float tSpeed)
    {
        mDownSpeed = tSpeed;
    }
    public void GoDownNote()
    {
        transform.position = Vector3.MoveTowards(transform.position, mEndPos, mDownSpeed*Time.deltaTime);
    }
   
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "GameOverBox")
        {
            Destroy(gameObject);
        }
    }
}
