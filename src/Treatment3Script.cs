/*
 * Runs a two-step treatment: tweezer, then bandages. On every SwitchMode call, all tool colliders
 * are disabled, and only the current tool's collider is enabled while that tool is set bobbing
 * with a looping punch. The previous tool is tweened back to its tray slot, and AllDone tells the
 * parent's GamePlay to switch to Treatment4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Treatment3Script : MonoBehaviour {
	public enum Treatment3SubModes {Tweezer,Bandages,AllDone};

	public Treatment3SubModes currMode;
	/// <summary>
	/// Tools and tray positions pair by index, with 0 for tweezer and 1 for bandages; both lists
	/// need at least two entries.
	/// </summary>
	public List<GameObject> tools;
	public List<GameObject> toolsTrayPos;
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
		SwitchMode (Treatment3SubModes.Tweezer);
		UniversalAnalytics.LogScreenView("Treatment3 Screen");
	}

	public void SwitchMode(Treatment3SubModes mode){
		
		currMode = mode;
		
		foreach (GameObject go in tools) {
			go.GetComponent<BoxCollider2D>().enabled = false;
		}
		
		switch (currMode) {
		case Treatment3SubModes.Tweezer:
			iTween.PunchPosition(tools[0], iTween.Hash("amount", new Vector3(0,0.9f,0),"name","punch", "easeType", iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
			tools[0].GetComponent<BoxCollider2D>().enabled = true;
			break;
		case Treatment3SubModes.Bandages:
			iTween.MoveTo(tools[0], iTween.Hash("position", toolsTrayPos[0].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));
			iTween.PunchPosition(tools[1], iTween.Hash("amount", new Vector3(0,0.9f,0),"name","punch", "easeType", iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
			tools[1].GetComponent<BoxCollider2D>().enabled = true;
			break;
		case Treatment3SubModes.AllDone:
			iTween.MoveTo(tools[1], iTween.Hash("position", toolsTrayPos[1].transform.position, "easeType", iTween.EaseType.easeOutCubic,"loopType",iTween.LoopType.none,"time",0.5f));

			StartCoroutine("StartTreatment4");

			break;
		}
		
		
	}

	IEnumerator StartTreatment4()
	{
		// The mode switch happens as soon as the coroutine starts, and the two-second wait comes
		// after it.
		parentToNotify.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.Treatment4);
		yield return new WaitForSeconds(2);
	}

	
}
