/*
 * Shows up to three hand objects on this canvas. MakeHand spawns a random hand prefab into the
 * first empty slot, animates it in and queues it. BackHand and GameOverHand always take the oldest
 * queued hand. Start copies the prefabs from CDataManager, so BuildData must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CHandSetting : MonoBehaviour
{
    public List<GameObject> mHandList;
    public GameObject[] mHandSlot;
    public GameObject mHandCanvas;
    public Queue<GameObject> mHandOrderQ = new Queue<GameObject>();

    void Start()
    {
        mHandSlot = new GameObject[3];
        
        // mHandList must already be non-null when Start runs. Each copied prefab is appended to
        // whatever the list already holds.
        for (int i = 0; i < CDataManager.GetInst().mHandList.Count; i++)
        {
            mHandList.Add(CDataManager.GetInst().mHandList[i]);
        }
       
        mHandCanvas = FindObjectOfType<CHandSetting>().gameObject;
    }
    void Update()
    {
       
    }
    public void MakeHand()
    {
        int RandomOne = Random.Range(0, CDataManager.GetInst().mHandList.Count);

        for (int i = 0; i<3; i++)
        {
            // Slots are never cleared here. A destroyed object compares equal to null in Unity, so
            // a slot frees up once BackHand's delayed Destroy completes.
            if (mHandSlot[i] == null)
            {
                mHandSlot[i] = Instantiate(mHandList[RandomOne], mHandCanvas.transform);
                // Slot 0 keeps the prefab's position, slot 1 sits 100 units below it and slot 2
                // sits 100 units above.
                if (i == 1)
                {
                    mHandSlot[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -100);
                }
                else if (i == 2)
                {
                    mHandSlot[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
                }

                mHandSlot[i].GetComponent<Animator>().SetTrigger("GoHand");
                mHandOrderQ.Enqueue(mHandSlot[i]);
               break;
            }
        }
        
    }
    public void BackHand()
    {
        // Dequeue throws on an empty queue, so a MakeHand call must precede each BackHand.
        GameObject tBlock = mHandOrderQ.Dequeue();
        CSound.GetInst().PlaySound(9,false);

        tBlock.GetComponent<Animator>().SetTrigger("Grab");
        // The 0.3-second delay lets the Grab animation play before removal.
        Destroy(tBlock,0.3f);
    }
    public void GameOverHand()
    {
        // Lowers the canvas sorting order so it draws beneath canvases with a higher order.
        gameObject.GetComponent<Canvas>().sortingOrder = -3;
        GameObject tBlock = mHandOrderQ.Dequeue();
        tBlock.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        tBlock.GetComponent<Animator>().SetTrigger("GameOver");
    }
}
