using UnityEngine;

public class CSoundBundle : MonoBehaviour
{
    public AudioSource[] mSounds;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
