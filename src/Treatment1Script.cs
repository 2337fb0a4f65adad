/*
 * Runs a three-step treatment (suction, spray, cotton) by bobbing the active tool with a looping
 * iTween punch and enabling only its BoxCollider2D. StartTreatment enters SuctionMode. Each
 * SwitchMode call empties the progress bar filler and disables every tool collider before the case
 * for the new step re-enables one. AllDone returns tool 2 to its tray and, half a second later,
 * asks the GamePlay component on parentToNotify to switch to Treatment2. tools and toolsTrayPos
 * each need at least three entries, and every tool needs a BoxCollider2D.
 */
using UnityEngine;
using System.Collections;

public class Treatment1Script : MonoBehaviour {

	public Treatment1SubModes currMode;
	public System.Collections.Generic.List<GameObject> tools;
	public System.Collections.Generic.List<GameObject> toolsTrayPos;
	public GameObject progressBar, progressBarBase, progressBarFiller;
	public GameObject parentToNotify;
	public bool firstTime = true;
	// Use this for initialization
	void Start () {
	    
	}

	// Update is called once per frame
	void Update () {
	}

	public void StartTreatment()
	{
		UniversalAnalytics.LogScreenView ("Treatment1 Screen");
		// Suction mode leaves the progress bar where it is; the bar first slides to
		// progressBarBase when Spraymode starts.
		this.SwitchMode(Treatment1SubModes.SuctionMode);
	}

	public void SwitchMode(Treatment1SubModes mode)
	{
		progressBarFiller.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;    
		this.currMode = mode;
		
		// Because all colliders go off here, the previous step's tool stops taking clicks as soon
		// as the mode changes.
		foreach(GameObject go in tools)
		{	
			go.GetComponent<BoxCollider2D>().enabled = false;
		}

		switch(currMode)
		{
			case Treatment1SubModes.SuctionMode:
	
				// This is a 0.9-unit vertical punch looping with a one-second cycle, so the one
				// clickable tool keeps bobbing.
				iTween.PunchPosition(tools[0],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
				tools[0].GetComponent<BoxCollider2D>().enabled = true;
				break;
		
			case Treatment1SubModes.Spraymode:

				// The suction tool goes back to tray slot 0 before the spray tool starts bobbing.
				iTween.MoveTo(tools[0], iTween.Hash("position",toolsTrayPos[0].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
           
				iTween.PunchPosition(tools[1],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
                  
				tools[1].GetComponent<BoxCollider2D>().enabled = true;
				iTween.MoveTo(progressBar,iTween.Hash("position",progressBarBase.transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
	    
				break;

			case Treatment1SubModes.CottonMode:
				
				// Sends all three tools to their tray slots, including tools[2], which this case
				// then sets bobbing, so no earlier tool is left out of place when cotton starts.
				gotoOrignalPosAll();
                
                    
                progressBarFiller.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;    
                iTween.PunchPosition(tools[2],iTween.Hash("amount",new Vector3(0,0.9f,0),"name","punch", "easeType",iTween.EaseType.easeInOutQuad,"loopType",iTween.LoopType.loop,"time",1));
                tools[2].GetComponent<BoxCollider2D>().enabled = true;
                iTween.MoveTo(progressBar, iTween.Hash("position",progressBarBase.transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
            
				break;

			case Treatment1SubModes.AllDone:
                
				iTween.MoveTo(tools[2], iTween.Hash("position",toolsTrayPos[2].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
              
				// The coroutine's 0.5 s wait matches the tray move time, so the cotton tool is
				// back before GamePlay switches to Treatment2.
				StartCoroutine("StartTreatment2");
              
				break;

			default:
                
				break;
		}
    }

	IEnumerator StartTreatment2()
	{
		yield return new WaitForSeconds(0.5f);
		parentToNotify.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.Treatment2);
	}

	public void gotoOrignalPosAll()
	{
		iTween.MoveTo(tools[0], iTween.Hash("position",toolsTrayPos [0].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
		iTween.MoveTo(tools[1], iTween.Hash("position",toolsTrayPos [1].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));
		iTween.MoveTo(tools[2], iTween.Hash("position",toolsTrayPos [2].transform.position,"easeType", iTween.EaseType.easeOutCubic, "loopType", iTween.LoopType.none, "time",0.5f));

	}
	
	/// <summary>
	/// The first three values match tools indices 0 to 2; AllDone has no tool.
	/// </summary>
	public enum Treatment1SubModes
	{
		SuctionMode,
		Spraymode,
		CottonMode,
		AllDone
    }
}
