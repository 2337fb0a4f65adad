/*
 * Runs the fruit step of a MaskModeScript sequence. A click while the parent is in Fruit mode
 * swaps the main panel for the fruit panel. Each pick plays this object's sound, sets baseFruit's
 * sprite and shows the Next button. Pressing Next closes the panel in timed stages and moves the
 * parent on to Shower. The click and the close do nothing unless the parent is in Fruit mode.
 */
using UnityEngine;
using System.Collections;

public class FruitSelectionScript : MonoBehaviour {

	public GameObject mainPanel;
	public RectTransform fruitPanel;
	public GameObject baseFruit;
	public GameObject parenToNotify;
	public GameObject nextBtn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		if(parenToNotify.GetComponent<MaskModeScript>().currMode == MaskModeScript.MaskSubModes.Fruit) {
			StartCoroutine("ShowFruitScroll");
		}
	}

	/// <summary>
	/// baseFruit grows to full size while mainPanel shrinks, both over 1 s; fruitPanel opens only
	/// after the wait, once mainPanel is gone.
	/// </summary>
	IEnumerator ShowFruitScroll() {
		//call iTween for base;
		iTween.ScaleTo(baseFruit, iTween.Hash("scale", new Vector3(1,1,1),"easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		
		//call iTween for toggle;
		iTween.Stop(gameObject, "punch");
		iTween.ScaleTo(mainPanel, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(fruitPanel.gameObject, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
	}

	/// <summary>
	/// Picks can repeat until Next is pressed, each replacing the sprite with
	/// GamePlay/MaskTreatment/Fruit/&lt;id&gt;; the sound is started only if it is not already
	/// playing.
	/// </summary>
	public void OnFruitSelected(int id) {
		PlayGameObjectSound();
		nextBtn.SetActive(true);
		baseFruit.GetComponent<SpriteRenderer>().sprite = Resources.Load("GamePlay/MaskTreatment/Fruit/" + id.ToString(),typeof(Sprite)) as Sprite;
	}
	
	public void FruitsAllDone() {
		if(parenToNotify.GetComponent<MaskModeScript>().currMode == MaskModeScript.MaskSubModes.Fruit) {
			StartCoroutine("HideFruitScroll");
		}
	}

	/// <summary>
	/// Hides the button before handing over to FruitsAllDone, which still checks for Fruit mode.
	/// </summary>
	public void OnNextBtnClicked() {
		nextBtn.SetActive(false);
		FruitsAllDone ();
	}
	
	/// <summary>
	/// Three one-second stages: close fruitPanel, restore mainPanel, call gotoOrignalPosAll on the
	/// parent, and only then switch it to Shower, about three seconds after the call.
	/// </summary>
	IEnumerator HideFruitScroll() {
		StopGameObjectSound();
		iTween.ScaleTo(fruitPanel.gameObject, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(mainPanel, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		yield return new WaitForSeconds(1f);
		parenToNotify.GetComponent<MaskModeScript>().gotoOrignalPosAll();
		yield return new WaitForSeconds(1f);
		parenToNotify.GetComponent<MaskModeScript>().SwitchMode(MaskModeScript.MaskSubModes.Shower);
		yield return null;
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
}
