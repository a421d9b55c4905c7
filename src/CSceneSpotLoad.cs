using UnityEngine;
using UnityEngine.SceneManagement;

public class CSceneSpotLoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Immediately reloads the main scene, which gives SceneMain a fresh start.
        SceneManager.LoadScene("SceneMain");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
