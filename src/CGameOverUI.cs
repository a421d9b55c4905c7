/*
 * GoHome plays sound 2 through CSound and then loads the SceneSpotLoad scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CGameOverUI : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }
    public void GoHome()
    {
        CSound.GetInst().PlaySound(2,false);
        SceneManager.LoadScene("SceneSpotLoad");
    }
}
