/*
 * Drives a draggable brush that paints the face mask on. While the step is unfinished, dragging
 * shows the Brush sprite and moves it with the cursor. Releasing restores the MaskG sprite and
 * calls gotoBasePosition on the MaskModeScript. Each entry into the object named FaceMask raises
 * its alpha by 0.1 and the progress bar with it. Once the mask is fully opaque, the next entry
 * ends the step and switches the parent to Fruit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MaskScript : MonoBehaviour
{
	public GameObject progressBar;
	public ParticleSystem showerPartics;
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
	}

	
	void Update ()
	{
	}
	
	/// <summary>
	/// Saves screen depth and the world-space offset to the cursor, which OnMouseDrag reuses so the
	/// brush keeps its grip point.
	/// </summary>
	void OnMouseDown ()
	{
		iTween.Stop(gameObject, "punch");
		PlayGameObjectSound();
		screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	
	void OnMouseDrag()
	{
		if(notdone)
		{
			GetComponent<SpriteRenderer> ().sprite = Resources.Load("GamePlay/MaskTreatment/Brush",typeof(Sprite))as Sprite;
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition; 
		}
	}
	void OnMouseUp ()
	{
		objToNotify.GetComponent<MaskModeScript> ().gotoBasePosition ();
		GetComponent<SpriteRenderer> ().sprite = Resources.Load("GamePlay/MaskTreatment/MaskG",typeof(Sprite))as Sprite;
		StopGameObjectSound();

	}
	/// <summary>
	/// Only entries count, so the brush must be moved off and back onto the mask. From alpha 0 it
	/// takes about ten entries to reach 1, the bar matching the alpha each time. One more entry
	/// then calls maskDone.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "FaceMask") 
		{
			
			SpriteRenderer sr = other.GetComponent<SpriteRenderer>();
			
			
			if(sr.color.a < 1f)  
			{
				progressBar.GetComponent<Image>().fillAmount = sr.color.a + 0.1f;
				Color col = new Color(sr.color.r,sr.color.g,sr.color.b,sr.color.a + 0.1f);
				sr.color = col;
			}
			else
			{
				StartCoroutine("maskDone");
			}
			
		}
	}

	/// <summary>
	/// Freezes dragging and moves the parent to Fruit mode, the mode FruitSelectionScript checks
	/// for before it reacts to clicks.
	/// </summary>
	IEnumerator maskDone()
	{
		StopGameObjectSound();
		GetComponent<SpriteRenderer> ().sprite = Resources.Load("GamePlay/MaskTreatment/MaskG",typeof(Sprite))as Sprite;
		notdone = false;
		objToNotify.GetComponent<MaskModeScript> ().SwitchMode (MaskModeScript.MaskSubModes.Fruit);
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
