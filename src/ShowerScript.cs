/*
 * Lets the player drag a shower head. Pressing it stops its punch tween, tilts it 90 degrees,
 * starts sound and particle emission, and records the grab offset. Releasing it undoes the tilt
 * and stops the sound and particles. Each time its 2D trigger enters the object named WaterTreat4,
 * that sprite's alpha and the progress bar rise by 0.1. An entry at full alpha runs showerDone,
 * which freezes dragging, switches the Treatment4Script on objToNotify to its Towel sub-mode and
 * plays a squash tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowerScript : MonoBehaviour {
    public GameObject progressBar;
    public SpriteRenderer waterDrops;
    public ParticleSystem showerPartics;
    public GameObject objToNotify;
    private Vector3 pos;
    private Vector3 screenPoint;
    private Vector3 offset;
    private float _lockedYPosition;
    public GameObject nextButton;
    bool notdone = true;
    // Use this for initialization
    void Start () {
        Debug.Log("GOOOOOOOOOOOOOOOOOOOO");
        pos = new Vector3(-71, -275, 0);
        showerPartics.enableEmission = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseDown()
    {
        iTween.Stop(gameObject, "punch");
        transform.Rotate(0, 0, -90);
        PlayGameObjectSound();
        showerPartics.enableEmission = true;

        // The object's screen depth is kept so that later mouse positions are converted at that
        // same depth.
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Offset between the object and the pointer, so dragging does not snap the object's centre
        // to the mouse.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (notdone)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = curPosition;
        }
    }

    void OnMouseUp()
    {
        transform.Rotate(0, 0, 90);
        StopGameObjectSound();
        showerPartics.enableEmission = false;
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "WaterTreat4")
        {
            SpriteRenderer waterCol = other.GetComponent<SpriteRenderer>();
            if (waterCol.color.a < 1)
            {
                // The fill is set to the alpha after the step, so from alpha 0 roughly ten entries
                // bring both to 1, and the next entry finishes the shower.
                progressBar.GetComponent<Image>().fillAmount = waterCol.color.a + 0.1f;
                Color colorWater = new Color(waterCol.color.r, waterCol.color.g, waterCol.color.b, waterCol.color.a + 0.1f); // Color is read only
                waterCol.color = colorWater;
            }
            else
            {
                StartCoroutine("showerDone");
            }
            
        }
    }

    
    IEnumerator showerDone()
    {
        StopGameObjectSound();
        showerPartics.enableEmission = false;
        // After this, OnMouseDrag no longer moves the object, though pressing and releasing still
        // tilt it and toggle the sound and particles.
        notdone = false;
        objToNotify.GetComponent<Treatment4Script>().SwitchMode(Treatment4Script.Treatment4SubModes.Towel);
        iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(-0.9f, -0.5f, 0), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));


        yield return new WaitForSeconds(.5f);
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

    public void nextButtonCallBack()
    {
    }
}
