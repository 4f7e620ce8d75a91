/*
 * Shows the Dialogs entries one at a time. The first appears after 4 seconds, and each later one
 * follows 4 seconds after the one before. When the last entry is shown, it hands control to
 * CutSceneManager and destroys itself 3 seconds later. With three dialogs: index 0 shows at 4 s, 1
 * at 8 s, and 2 at 12 s, which triggers the handoff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogHandler : MonoBehaviour {

    public GameObject[] Dialogs;

    private int Ind;
	// Use this for initialization
	void Start () {
        Ind = 0;
        StartCoroutine(WaitAtStart(4));
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator WaitAtStart(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        for (int i = 0; i < Dialogs.Length; i++)
        {
            if(i==Ind)
            Dialogs[i].SetActive(true);
            else   Dialogs[i].SetActive(false);
        }

        // Ind now points at the next dialog to show, not the one on screen.
        Ind += 1;
        StartCoroutine(NextDialogue(4));
    }
    IEnumerator NextDialogue(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        for (int i = 0; i < Dialogs.Length; i++)
        {
            if (i == Ind)
                Dialogs[i].SetActive(true);
            else Dialogs[i].SetActive(false);
            
        }
        // The check is made after activating index Ind, so the final dialog stays visible until
        // the object is destroyed.
        if (Ind == Dialogs.Length-1)
        {
            CutSceneManager Manager = GameObject.Find("CutSceneManager").GetComponent<CutSceneManager>();
            Manager.GamePlayComponents();
             StartCoroutine(WaitToDestroy(3));
        }
       
        else
        {
            Ind += 1;
            StartCoroutine(NextDialogue(4));
        }
    }

    IEnumerator WaitToDestroy(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        Destroy(gameObject);
    }
}
