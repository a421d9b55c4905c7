/*
 * Destroys its GameObject mEffectTime seconds after Start, and Update does nothing.
 */
using UnityEngine;

public class CEffect : MonoBehaviour
{
    public float mEffectTime;

    private void Start()
    {

        Destroy(this.gameObject, mEffectTime);
    }
    private void Update()
    {
        
    }

}
