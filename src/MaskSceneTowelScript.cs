/*
 * Drives a draggable towel that dries the water layer. While the step is unfinished, dragging
 * shows the TowelS sprite and moves the towel with the cursor. Releasing restores the Towel sprite
 * and calls gotoBasePosition on the MaskModeScript. Each entry into WaterMaskMode lowers the
 * water's alpha by 0.1 and advances the progress bar. Once the water is fully clear, the next
 * entry ends the step and switches the parent to AllDone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MaskSceneTowelScript : MonoBehaviour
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
	/// Records screen depth and the cursor-to-object offset that OnMouseDrag adds back, so the
	/// towel does not jump on the first drag frame.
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
			GetComponent<SpriteRenderer> ().sprite = Resources.Load("GamePlay/MaskTreatment/TowelS",typeof(Sprite))as Sprite;
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition; 
		}
	}
	void OnMouseUp ()
	{
		objToNotify.GetComponent<MaskModeScript> ().gotoBasePosition ();
		GetComponent<SpriteRenderer> ().sprite = Resources.Load("GamePlay/MaskTreatment/Towel",typeof(Sprite))as Sprite;
		StopGameObjectSound();
	}


	/// <summary>
	/// The bar shows the fraction already dried, 1 minus the new alpha: from alpha 1 one entry sets
	/// the bar to 0.1 and the alpha to 0.9. Once alpha is 0 or below, the next entry starts
	/// towelDone instead of lowering it further.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "WaterMaskMode") 
		{
			
			SpriteRenderer sr = other.GetComponent<SpriteRenderer>();
			
			
			if(sr.color.a > 0f)  
			{

				progressBar.GetComponent<Image>().fillAmount = 1f - (sr.color.a - 0.1f);
				Color col = new Color(sr.color.r,sr.color.g,sr.color.b,sr.color.a - 0.1f);
				sr.color = col;

			}
			else
			{
				StartCoroutine("towelDone");
			}
			
		}
	}

	IEnumerator towelDone()
	{
		StopGameObjectSound();
		GetComponent<SpriteRenderer> ().sprite = Resources.Load("GamePlay/MaskTreatment/Towel",typeof(Sprite))as Sprite;
		// Clearing notdone stops OnMouseDrag from moving the towel or swapping its sprite again.
		notdone = false;
		objToNotify.GetComponent<MaskModeScript> ().SwitchMode (MaskModeScript.MaskSubModes.AllDone);
		// A short squash punch marks completion; a later press stops any punch still running.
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
