/*
 * Lets the player drag a cream object with the mouse to fade a blackheads sprite pass by pass,
 * filling a progress bar as it fades. Mouse handling and sound work the same way as in the cotton
 * tool. Once the sprite has no alpha left, creamDone notifies a CreamSelectScript and hides the
 * cream after a half-second punch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CreamScript : MonoBehaviour {
	public GameObject progressBar;
	public SpriteRenderer blackHeads;
	public ParticleSystem showerPartics;

	public GameObject objToNotify;

	Vector3 pos;
	private Vector3 screenPoint;
	private Vector3 offset;
	private float _lockedYPosition;
	public GameObject nextButton;
	void Start () {
		Debug.Log("GOOOOOOOOOOOOOOOOOOOO");
		pos = new Vector3(-71f,-275f,0f);
	}

	// Update is called once per frame
	void Update () {

 
	}
	void OnMouseDown(){

		PlayGameObjectSound();
		// The offset keeps the grabbed point under the cursor for the drag, measured at the
		// object's own screen depth.
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}

	void OnMouseDrag(){

		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
	}
	void OnMouseUp () {
		StopGameObjectSound(); 
	}

	/// <summary>
	/// Each entry into the trigger named Blackheads removes 0.1 alpha. The bar fill is 1 minus the
	/// new alpha, so from alpha 1.0 it reads 0.1 after one pass.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {

		if (other.name == "Blackheads") {

			SpriteRenderer otherRenderer = other.GetComponent<SpriteRenderer>();

			if(otherRenderer.color.a>0f) {

				progressBar.GetComponent<Image>().fillAmount = 1 - (otherRenderer.color.a-0.1f);

				Color tempColor = new Color(otherRenderer.color.r, otherRenderer.color.g, otherRenderer.color.b, otherRenderer.color.a - 0.1f);
				otherRenderer.color = tempColor;
			} else {

				// Only when alpha is no longer above zero does a further pass start creamDone.
				// Unlike the cotton, the alpha is not snapped to zero first.
				StartCoroutine("creamDone");

			}
		}

	}


	IEnumerator creamDone(){
		StopGameObjectSound();
		objToNotify.GetComponent<CreamSelectScript>().CreamAllDone();
		iTween.PunchScale(gameObject,iTween.Hash("amount",new Vector3(-0.9f,-0.5f,0),"easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.none,"time",0.5f));
		yield return new WaitForSeconds(.5f);
		// Deactivated only after the punch has had its half second to play.
		gameObject.SetActive(false);

	}

	void PlayGameObjectSound(){
		if (GetComponent<AudioSource>()!=null){
			if (!GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Play();
			} 
		}
	}

	void StopGameObjectSound(){
		if (GetComponent<AudioSource>()!=null){
			if (GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Stop();
			} 
		}
	}

	public void nextButtonCallBack(){

	}

}
