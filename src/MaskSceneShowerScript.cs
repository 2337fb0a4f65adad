/*
 * Drives a draggable shower for the mask step. Pressing turns it 90 degrees and starts its sound
 * and particles, and dragging moves it with the cursor. Releasing undoes the turn and calls
 * gotoBasePosition on the MaskModeScript. Each entry into WaterMaskMode raises the water's alpha
 * by 0.1, fills the progress bar, fades the mask and, past 0.4, lets the fruits fall. Once the
 * water is fully opaque, the next entry ends the step and switches the parent to Towel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MaskSceneShowerScript : MonoBehaviour
{
	public GameObject progressBar;
	public SpriteRenderer mask;
	public ParticleSystem showerPartics;
	public GameObject fruits;
	
	public GameObject objToNotify;
	
	private Vector3 pos, screenPoint, offset;
	
	private float _lockedYPosition;
	
	public GameObject nextButton;

	bool notdone = true;
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("GOOOOOOOOOOOOOOOOOOOO");
		
		pos = new Vector3 (-71, -275, 0);
		
		showerPartics.enableEmission = false;

	}
	// Update is called once per frame
	void Update ()
	{


	}
	
	/// <summary>
	/// Stores the object's screen depth and its world-space gap from the cursor, so OnMouseDrag
	/// keeps that gap instead of snapping the centre to the cursor.
	/// </summary>
	void OnMouseDown ()
	{
		iTween.Stop(gameObject, "punch");

		transform.Rotate (0f, 0f, 90f);
		PlayGameObjectSound();
		showerPartics.enableEmission = true;
		screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}



	void OnMouseDrag()
	{
		if(notdone)
		{
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition; 
		}
	}



	void OnMouseUp ()
	{

		transform.Rotate (0f, 0f, -90f);
		objToNotify.GetComponent<MaskModeScript> ().gotoBasePosition ();
		StopGameObjectSound();
		showerPartics.enableEmission = false;
	}

	/// <summary>
	/// Runs once per entry, so the shower must leave and re-enter the water to advance. From alpha
	/// 0.3, one entry sets the bar and the water alpha to 0.4 and lowers the mask alpha by 0.1.
	/// About ten entries take alpha from 0 to 1.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "WaterMaskMode")
		{

			SpriteRenderer sr = other.GetComponent<SpriteRenderer>();


			if(sr.color.a < 1f)
			{
				progressBar.GetComponent<Image>().fillAmount = sr.color.a + 0.1f;
				Color col = new Color(sr.color.r,sr.color.g,sr.color.b,sr.color.a + 0.1f);
				sr.color = col;

				Color col1 = new Color(mask.color.r,mask.color.g,mask.color.b,mask.color.a - 0.1f);
				mask.color = col1;


				if(sr.color.a > 0.4)
				{
					// Turning off kinematic mode with gravity 1 hands the fruits to the physics
					// engine, so they start falling.
					fruits.GetComponent<Rigidbody2D>().gravityScale = 1;
					fruits.GetComponent<Rigidbody2D>().isKinematic = false;
				}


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
		transform.Rotate (0f, 0f, 0f);
		// Clearing notdone freezes dragging, so the shower stays where it was released.
		notdone = false;		
		objToNotify.GetComponent<MaskModeScript> ().SwitchMode (MaskModeScript.MaskSubModes.Towel);
		iTween.PunchScale(gameObject, iTween.Hash("amount",new Vector3(-0.9f,-0.5f,0.0f),"easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
	}

	private void PlayGameObjectSound() {
		if(GetComponent<AudioSource>()!=null && !GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	private void StopGameObjectSound() {
		if(GetComponent<AudioSource>()!=null && GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop();
		}
	}

	public void nextButtonCallBack()
	{
		
	}
}
