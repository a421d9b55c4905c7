/*
 * When a CutPoint object enters this trigger, destroys that object and adds one to the scene's
 * money and its score.
 */
using UnityEngine;

public class CNoteCheckBox : MonoBehaviour
{
    public GameObject   mEffectCut;
    private CSceneMain  mScene;

    private void Start ()
    {
        mScene = FindObjectOfType<CSceneMain>();
    }
	
   private void Update ()
   {

   }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "CutPoint")
        {   
           Destroy(other.gameObject);
           mScene.MoneyUpDown(1);
           mScene.ScoreUp(1);
        }
    }

   
}
