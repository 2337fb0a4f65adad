/*
 * Drives a five-mode mask treatment by animating tool objects with iTween and enabling one tool's
 * collider per step. StartTreatment enters Mask. Every SwitchMode call first empties the progress
 * bar filler and disables all tool colliders, then bobs the new tool, returns the previous one to
 * its tray slot and moves the progress bar. Towel and AllDone run coroutines, and AllDone waits
 * two seconds before telling the GamePlay component on parentToNotify to switch to its AllDone
 * treatment mode. tools needs at least four entries and toolsTrayPos at least three.
 */
using UnityEngine;
using System.Collections;

public class MaskModeScript : MonoBehaviour {

	/// <summary>
	/// currMode decides which tool gotoBasePosition sends back to its tray.
	/// </summary>
	public MaskSubModes currMode;
	/// <summary>
	/// The index matches the step: 0 Mask, 1 Fruit, 2 Shower, 3 Towel. tools[3] has no slot of its
	/// own and is always sent to toolsTrayPos[1].
	/// </summary>
	public System.Collections.Generic.List<GameObject> tools;
	public System.Collections.Generic.List<GameObject> toolsTrayPos;
	public GameObject progressBar,progressBarBase,progressBarFiller;
	public GameObject parentToNotify;
	public bool firstTime=true;
	// Use this for initialization
	void Start () {
	    
	}

	// Update is called once per frame
	void Update () {
	}

	public void StartTreatment()
	{
		SwitchMode (MaskSubModes.Mask);
				UniversalAnalytics.LogScreenView ("MaskMode Screen");

	}

	public void SwitchMode(MaskSubModes mode)
	{

		// Emptying the filler here gives each step a fresh, empty bar.
		progressBarFiller.GetComponent<UnityEngine.UI.Image>().fillAmount=0; 
		
		currMode = mode;
		// With every collider off, only the case below re-enables a tool, so the previous step's
		// tool stops taking clicks at once. In Towel the collider comes back only after the
		// coroutine's 1.2 s of waits, and AllDone enables none.
		foreach(GameObject go in tools)
		{
				go.GetComponent<Collider2D>().enabled = false;
		}
		switch(currMode)
		{
		case MaskSubModes.Mask:
				
				iTween.MoveTo(progressBar, iTween.Hash("position",progressBarBase.transform.position, "easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
				
				// This is a 0.9-unit vertical punch named "punch", looping with a one-second
				// cycle, so the active tool keeps bobbing to draw attention.
				iTween.PunchPosition(tools[0],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
				tools[0].GetComponent<BoxCollider2D>().enabled = true;

				break;
		case MaskSubModes.Fruit:
			
				iTween.MoveTo(tools[0], iTween.Hash("position",toolsTrayPos[0].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
				
				iTween.PunchPosition(tools[1],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
				tools[1].GetComponent<Collider2D>().enabled = true;
				// MoveAdd shifts the bar 10 units left of wherever it is, taking it off its base.
				// The Shower step brings it back with MoveTo to progressBarBase.
				iTween.MoveAdd(progressBar,iTween.Hash("amount",new Vector3(-10f,0,0),"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));

				break;
		case MaskSubModes.Shower:
			
				iTween.MoveTo(tools[1], iTween.Hash("position",toolsTrayPos[1].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
				progressBarFiller.GetComponent<UnityEngine.UI.Image>().fillAmount=0;    
				iTween.PunchPosition(tools[2],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
				tools[2].GetComponent<Collider2D>().enabled = true;
				
				iTween.MoveTo(progressBar, iTween.Hash("position",progressBarBase.transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
				
				break;
				
		case MaskSubModes.Towel:
				
				// The coroutine is started by name, so StopCoroutine with the same string can halt
				// it.
				StartCoroutine("switchToTowelMode");
				break;


		case MaskSubModes.AllDone:

				// AllDone returns the towel tool to tray slot 1, slides the bar 10 units left and
				// leaves every collider disabled.
				iTween.MoveTo(tools[3], iTween.Hash("position",toolsTrayPos[1].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
				
				iTween.MoveAdd(progressBar,iTween.Hash("amount",new Vector3(-10f,0,0),"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
				StartCoroutine("AllDoneScene");

				break;



		default:
			break;
		}

	}

	IEnumerator switchToTowelMode()
	{
		// The 0.6 s waits let each 0.5 s move finish before the next step: the shower tool returns
		// to its tray, GamePlay.moveToolsOutsideScreen is called, the bar is emptied, and then the
		// towel tool moves in at slot 1.
		iTween.MoveTo(tools[2],iTween.Hash("position",toolsTrayPos[2].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
		yield return new WaitForSeconds(0.6f);	
		parentToNotify.GetComponent<GamePlay>().moveToolsOutsideScreen();
		progressBarFiller.GetComponent<UnityEngine.UI.Image>().fillAmount=0;    
		yield return new WaitForSeconds(0.6f);	
		iTween.MoveTo(tools[3], iTween.Hash("position",toolsTrayPos[1].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
		
		// RGB is kept and only alpha is set to 1, so a towel sprite that is faded in the scene
		// becomes fully opaque before it starts to bob.
		Color updatedAlpha=new Color(tools[3].GetComponent<SpriteRenderer>().color.r,tools[3].GetComponent<SpriteRenderer>().color.g,tools[3].GetComponent<SpriteRenderer>().color.b,1f);

		tools[3].GetComponent<SpriteRenderer>().color=updatedAlpha;
		iTween.PunchPosition(tools[3],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
		tools[3].GetComponent<Collider2D>().enabled = true;
	}

	IEnumerator AllDoneScene()
	{
		// The two-second wait lets the 0.5 s tray and bar moves started in SwitchMode finish
		// before GamePlay changes state.
		yield return new WaitForSeconds(2f);	
		parentToNotify.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.AllDone);
	}

	/// <summary>
	/// Sends tools 0 to 2 back to their own tray slots; tools[3] stays where it is.
	/// </summary>
	public void gotoOrignalPosAll()
	{
		iTween.MoveTo(tools[0], iTween.Hash("position",toolsTrayPos[0].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
		iTween.MoveTo(tools[1], iTween.Hash("position",toolsTrayPos[1].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
		iTween.MoveTo(tools[2], iTween.Hash("position",toolsTrayPos[2].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));

	}

	public void gotoBasePosition()
	{
		// Only Mask, Shower and Towel return a tool. Fruit and AllDone do nothing here, so the
		// fruit tool stays where it was.
		switch(currMode)
		{
		case MaskSubModes.Mask:
			iTween.MoveTo(tools[0], iTween.Hash("position",toolsTrayPos[0].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
			break;
		case MaskSubModes.Shower:
			iTween.MoveTo(tools[2], iTween.Hash("position",toolsTrayPos[2].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
			break;
		case MaskSubModes.Towel:
			iTween.MoveTo(tools[3], iTween.Hash("position",toolsTrayPos[1].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
			break;
		default:
			break;	
		}
	}

	/// <summary>
	/// The first four values line up with tools indices 0 to 3; AllDone has no tool of its own.
	/// </summary>
	public enum MaskSubModes
	{
		Mask,
		Fruit,
		Shower,
		Towel,
		AllDone
	}

}
