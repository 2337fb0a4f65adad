/*
 * Quit-confirmation popup. Half a second after Start it slides MainPanel to basePos and pulses
 * both buttons. Yes quits the application, and No slides the panel to prevPos and pops the current
 * menu from MenuManager.
 */
using UnityEngine;
using System.Collections;

public class QuitPopUpScript : BaseMenu {

	public GameObject basePos,prevPos;
	public GameObject MainPanel;
	public GameObject yesBtn;
	public GameObject noBtn;

	private Vector3 currPos;

	// Use this for initialization
	void Start () {
		UniversalAnalytics.LogScreenView ("Quit PopUp");
		currPos = transform.position;
		StartCoroutine ("showPopup");
	}

	IEnumerator showPopup()
	{
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (MainPanel, basePos.transform.position, 1);
		// The pingPong loop makes each button grow to 1.1 and shrink back once a second, for as
		// long as the popup exists.
		iTween.ScaleTo(yesBtn,iTween.Hash("scale", new Vector3(1.1f,1.1f,0f), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.pingPong, "time",1));
		iTween.ScaleTo(noBtn,iTween.Hash("scale", new Vector3(1.1f,1.1f,0f), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.pingPong, "time",1));
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void YesBtnCallBack()
	{
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit ();

	}


	public void NoBtnCallBack()
	{
		iTween.MoveTo (MainPanel, prevPos.transform.position, 1);
		MenuManager.Instance.PopMenu ();
	}

	void HideExitPopup ()
	{
		MenuManager.Instance.PopMenu ();
	}
}
