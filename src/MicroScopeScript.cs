/*
 * Runs a germ-wiping step: Start gives each germ in Germs a looping iTween punch rotation, and
 * while this object's 2D trigger is over a germ that germ is made fully opaque and a sound plays.
 * Leaving a germ makes it transparent again, stops the sound and counts one pass. The progress
 * bar's fill comes from that pass count. Once more than 25 passes are counted, the collider is
 * turned off, the parent's DragScript is marked done, every germ is hidden and the
 * Treatment4Script on parentToNotify is switched to its Shower sub-mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MicroScopeScript : MonoBehaviour {


    public GameObject progressBar;
    public GameObject parentToNotify;
    public GameObject immediateParent;

    public List<GameObject> Germs;

    /// <summary>
    /// Counts exits from germs. It only goes up, and it drives both the progress bar and the finish
    /// check.
    /// </summary>
    private int count = 0;
    // Use this for initialization
    void Start () {
		foreach(GameObject germ in Germs)
        {
           
            iTween.PunchRotation(germ, iTween.Hash("amount", new Vector3(0,0,360), "name", "punch", "easeType", iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong, "time", 2));
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    

    void OnTriggerEnter2D(Collider2D other)
    {
        
        if (Germs.Contains(other.gameObject))
        {
            PlayGameObjectSound();
            SpriteRenderer germ = other.GetComponent<SpriteRenderer>();
           Color colorGerm = new Color(germ.color.r, germ.color.g, germ.color.b, 1); // Color is read only
            germ.color = colorGerm; // set new colour
            // count only rises on exit, so the fill lags one pass behind. With count 10 this sets
            // 10*4/100 = 0.4, and the fill reaches 1 at count 25.
            progressBar.GetComponent<Image>().fillAmount = count * 4 / 100f;
        }
       
                
    }

    void OnTriggerExit2D(Collider2D other)
    {
       
        if (Germs.Contains(other.gameObject))
        {
            StopGameObjectSound();

            SpriteRenderer germ = other.GetComponent<SpriteRenderer>();
            Color colorGerm = new Color(germ.color.r, germ.color.g, germ.color.b, 0); // Color is read only
            germ.color = colorGerm; // set new colour
            count++;
            // This is true on the 26th exit, one pass after the bar can already show full.
            if(count > 25) // 25 would be 100% if count increments by 1 every time
            {
                GetComponent<CircleCollider2D>().enabled = false;
                
                allDone();
                parentToNotify.GetComponent<Treatment4Script>().SwitchMode(Treatment4Script.Treatment4SubModes.Shower);

            }
        }
    }
    private void allDone()
    {
        StopGameObjectSound();
        GetComponent<CircleCollider2D>().enabled = false;

       
        immediateParent.GetComponent<DragScript>().notDone = false;
        // Hides every germ, not just the one just left, so none stays visible after the step ends.
        foreach (GameObject germ in Germs)
        {
            SpriteRenderer germRenderer = germ.GetComponent<SpriteRenderer>();
            Color colorGerm = new Color(germRenderer.color.r, germRenderer.color.g, germRenderer.color.b, 0); // Color is read only
            germRenderer.color = colorGerm; // set new colour
        }
        
        parentToNotify.GetComponent<Treatment4Script>().SwitchMode(Treatment4Script.Treatment4SubModes.Shower);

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
            if(GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Stop();
            }
        }
    }
}
