/*
 * Runs the cream step of a Treatment2Script sequence. A click while the parent is in Cream mode
 * hides the main panel, brings baseCream to the parent and opens the cream panel, and each picked
 * id swaps baseCream's sprite. CreamAllDone reverses the panels and, one second later, moves the
 * parent to AllDone. Both entry points do nothing unless the parent is in Cream mode.
 */
using UnityEngine;
using System.Collections;

public class CreamSelectScript : MonoBehaviour {

	public GameObject mainPanel;
	public RectTransform creamPanel;
	public GameObject baseCream;
	public GameObject parenToNotify;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		if(parenToNotify.GetComponent<Treatment2Script>().currMode == Treatment2Script.Treatment2SubModes.Cream) {
			StartCoroutine("ShowCreamsScroll");
		}
	}

	/// <summary>
	/// baseCream glides to the parent in 0.5 s while mainPanel shrinks over 1 s; the one-second
	/// wait lets the shrink finish before creamPanel scales up.
	/// </summary>
	IEnumerator ShowCreamsScroll() {
		//call iTween for base;
		iTween.Stop(gameObject, "punch");
		iTween.MoveTo(baseCream, iTween.Hash("position",parenToNotify.transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType", iTween.LoopType.none,"time",0.5f));
		iTween.ScaleTo(mainPanel, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(creamPanel.gameObject, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
	}

	/// <summary>
	/// Loads the sprite at GamePlay/Treatment2/&lt;id&gt;, so id 3 loads GamePlay/Treatment2/3; if
	/// there is no such sprite the load gives null and baseCream shows nothing.
	/// </summary>
	public void OnCreamSelected(int id) {
		baseCream.GetComponent<SpriteRenderer>().sprite = Resources.Load("GamePlay/Treatment2/" + id.ToString(),typeof(Sprite)) as Sprite;
	}
	

	public void CreamAllDone() {
		if(parenToNotify.GetComponent<Treatment2Script>().currMode == Treatment2Script.Treatment2SubModes.Cream) {
			StartCoroutine("HideSpraysScroll");
		}
	}

	/// <summary>
	/// All three panels animate together; the mode switch waits one second until they finish.
	/// </summary>
	IEnumerator HideSpraysScroll() {
		iTween.ScaleTo(mainPanel, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		iTween.ScaleTo(baseCream, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		iTween.ScaleTo(creamPanel.gameObject, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutQuad,"loopType", iTween.LoopType.none,"time",1));
		yield return new WaitForSeconds(1f);
		parenToNotify.GetComponent<Treatment2Script>().SwitchMode(Treatment2Script.Treatment2SubModes.AllDone);
		yield return null;
	}
}
