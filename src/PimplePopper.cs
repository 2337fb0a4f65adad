/*
 * Shrinks pimples while this object's 2D trigger stays on them: each physics step takes 0.01 off
 * every scale axis while sound plays. Once a pimple's x scale is no longer above 0.3, it is
 * zeroed, deactivated and counted. When the count reaches the size of pimples, AllDone stops the
 * sound, sets notDone on the parent's DragScript to false and switches the Treatment2Script on
 * objToNotify to its Lazer sub-mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PimplePopper : MonoBehaviour
{
    public GameObject objToNotify;

    public List<GameObject> pimples;
    public int pimplesDone = 0;
    public GameObject immediateParent;
    // Use this for initialization
    void Start()
    {
		
	}
	
	// Update is called once per frame
	void Update()
    {
		
	}

 
    private void OnTriggerStay2D(Collider2D other)
    {
        if (pimples.Contains(other.gameObject))
        {
            // From a scale of 1, roughly 70 stays of 0.01 each bring x down to 0.3 before the
            // pimple pops.
            if (other.gameObject.transform.localScale.x > 0.3)
            {
                PlayGameObjectSound();
                other.gameObject.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
            }
            else
            {
                StopGameObjectSound();
                other.gameObject.transform.localScale = Vector3.zero;
                // A deactivated pimple no longer produces trigger calls, so it is counted once.
                other.gameObject.SetActive(false);
                pimplesDone++;

                // Uses >= so the finish still fires if the count ever passes the list size.
                if (pimplesDone >= pimples.Count)
                {
                    StartCoroutine("AllDone");
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        StopGameObjectSound();
    }

    private void PlayGameObjectSound()
    {
        if (GetComponent<AudioSource>() != null)
        {
            if (!(GetComponent<AudioSource>().isPlaying))
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    private void StopGameObjectSound()
    {
        if (GetComponent<AudioSource>() != null)
        {
            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Stop();
            }
        }
    }
    IEnumerator AllDone()
    {
        StopGameObjectSound();
        immediateParent.GetComponent<DragScript>().notDone = false;
        objToNotify.GetComponent<Treatment2Script>().SwitchMode(Treatment2Script.Treatment2SubModes.Lazer);

        yield return null;
    }

}
