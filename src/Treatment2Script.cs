/*
 * Runs a three-step treatment in a fixed order: pimple, then laser, then cream. StartTreatment
 * enters the first step, and each SwitchMode call moves to the given sub-mode. On every switch,
 * all tool colliders are turned off and only the current tool's collider is turned back on, so one
 * tool is usable at a time. Each finished tool is tweened back to its matching tray slot. The
 * progress bar slides in for the pimple step and returns to its base position for cream, and
 * AllDone tells the parent's GamePlay to switch to Treatment3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Treatment2Script : MonoBehaviour {
	public enum Treatment2SubModes {Pimple,Lazer,Cream,AllDone};

	public Treatment2SubModes currMode;
	/// <summary>
	/// Indexed 0 to 2 in step order and paired by index with toolsTrayPos; both lists need at least
	/// three entries, or indexing in SwitchMode throws.
	/// </summary>
	public List<GameObject> tools;
	public List<GameObject> toolsTrayPos;
	public GameObject progressBar;
	public GameObject progressBarBase;
	public GameObject progressBarFiller;
	public GameObject parentToNotify;
	public bool firstTime=true;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartTreatment(){
		SwitchMode (Treatment2SubModes.Pimple);
		UniversalAnalytics.LogScreenView("Treatment2 Screen");
	}

	public void SwitchMode(Treatment2SubModes mode){

		// Resetting the filler on every switch clears progress left over from the previous step.
		progressBarFiller.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0f;
		currMode = mode;

		foreach (GameObject go in tools) {
			go.GetComponent<BoxCollider2D>().enabled = false;
		}

		switch (currMode) {
		case Treatment2SubModes.Pimple:
			// The looping punch keeps the active tool bobbing 0.9 units on the y axis in
			// one-second cycles.
			iTween.PunchPosition(tools[0], iTween.Hash("amount", new Vector3(0,0.9f,0),"name","punch", "easeType", iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
			tools[0].GetComponent<BoxCollider2D>().enabled = true;
			// MoveAdd shifts the bar 10 units left relative to its current position, unlike the
			// fixed-target MoveTo used for the cream step.
			iTween.MoveAdd(progressBar, iTween.Hash("amount", new Vector3(-10,0,0), "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
			break;
		case Treatment2SubModes.Lazer:
			iTween.MoveTo(tools[0], iTween.Hash("position", toolsTrayPos[0].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
			iTween.PunchPosition(tools[1], iTween.Hash("amount", new Vector3(0,0.9f,0),"name","punch", "easeType", iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
			tools[1].GetComponent<BoxCollider2D>().enabled = true;
			break;
		case Treatment2SubModes.Cream:
			iTween.MoveTo(tools[1], iTween.Hash("position", toolsTrayPos[1].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
			progressBarFiller.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0f;
			iTween.PunchPosition(tools[2], iTween.Hash("amount", new Vector3(0,0.9f,0),"name","punch", "easeType", iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
			tools[2].GetComponent<BoxCollider2D>().enabled = true;
			iTween.MoveTo(progressBar, iTween.Hash("position",progressBarBase.transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
			break;
		case Treatment2SubModes.AllDone:
			iTween.MoveTo(tools[2], iTween.Hash("position", toolsTrayPos[2].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
			StartCoroutine("StartTreatment3");

			break;
		}


	}

	IEnumerator StartTreatment3()
	{
		// SwitchState runs as soon as the coroutine starts, before the two-second wait.
		parentToNotify.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.Treatment3);
		yield return new WaitForSeconds(2);
	}

	public void gotoOrignalPosAll(){

		iTween.MoveTo(tools[0], iTween.Hash("position", toolsTrayPos[0].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
		iTween.MoveTo(tools[1], iTween.Hash("position", toolsTrayPos[1].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
		iTween.MoveTo(tools[2], iTween.Hash("position", toolsTrayPos[2].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
	}
}
