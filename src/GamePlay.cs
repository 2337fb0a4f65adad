/*
 * Steps the player through the face treatments. SwitchState hides every tool and face object, then
 * shows the pair for the new mode, slides that tool to the tray and calls StartTreatment on the
 * matching treatment script. Start logs the screen view and begins with Treatment1. Later modes
 * arrive when other scripts call SwitchState, as Treatment4Script does for MaskTreatment. The two
 * move methods shift the current mode's tool 10 units left or back to the tray, so they rely on
 * currTraetmentMode from the last SwitchState call. AllDone shows nextBtn instead of a tool.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlay : BaseMenu {

    /// <summary>
    /// Written only by SwitchState; both move methods read it to choose which tool to animate.
    /// </summary>
    public TreatmentMode currTraetmentMode;
    public GameObject tray;
    /// <summary>
    /// The switch cases hard-code indices 0 to 4, so each list needs at least five entries. Each
    /// treatmentsOnFace entry must carry the script type its case looks up, from Treatment1Script
    /// through MaskModeScript.
    /// </summary>
    public List<GameObject> modeTools,treatmentsOnFace;

    public GameObject nextBtn;

    /// <summary>
    /// Treatment1 through MaskTreatment map, in this order, to list indices 0 to 4 in the switch
    /// cases below.
    /// </summary>
    public enum TreatmentMode
    {
        Treatment1,Treatment2,Treatment3,Treatment4,MaskTreatment,AllDone
    }
	// Use this for initialization
	void Start () {
	    // Game Analytics
		UniversalAnalytics.LogScreenView ("Game Play Screen");
        SwitchState(TreatmentMode.Treatment1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SwitchState(TreatmentMode mode)
    {
        currTraetmentMode = mode;
        // Everything is deactivated first, so only the new mode's tool and face object end up
        // active, even when switching back to an earlier mode.
        foreach (GameObject go in treatmentsOnFace)
            go.SetActive(false);

        foreach (GameObject go in modeTools)
            go.SetActive(false);




        // For example Treatment3 activates modeTools[2] and treatmentsOnFace[2], slides the tool
        // to the tray over one second, then calls Treatment3Script.StartTreatment.
        switch (currTraetmentMode)
        {
            case TreatmentMode.Treatment1:

                modeTools[0].SetActive(true);
                iTween.MoveTo(modeTools[0], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                treatmentsOnFace[0].SetActive(true);
                // The face object is activated before StartTreatment, so any coroutine the
                // treatment starts runs on an active object.
                treatmentsOnFace[0].GetComponent<Treatment1Script>().StartTreatment();
                break;

            case TreatmentMode.Treatment2:
                modeTools[1].SetActive(true);
                iTween.MoveTo(modeTools[1], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                treatmentsOnFace[1].SetActive(true);
                treatmentsOnFace[1].GetComponent<Treatment2Script>().StartTreatment();
                break;

            case TreatmentMode.Treatment3:
                modeTools[2].SetActive(true);
                iTween.MoveTo(modeTools[2], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                treatmentsOnFace[2].SetActive(true);
                treatmentsOnFace[2].GetComponent<Treatment3Script>().StartTreatment();
                break;

            case TreatmentMode.Treatment4:
                modeTools[3].SetActive(true);
                iTween.MoveTo(modeTools[3], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                treatmentsOnFace[3].SetActive(true);
                treatmentsOnFace[3].GetComponent<Treatment4Script>().StartTreatment();
                break;

            case TreatmentMode.MaskTreatment:
                modeTools[4].SetActive(true);
                iTween.MoveTo(modeTools[4], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                treatmentsOnFace[4].SetActive(true);
                treatmentsOnFace[4].GetComponent<MaskModeScript>().StartTreatment();
                break;

            // No tool is shown for AllDone because all were hidden above; nextBtn is the only
            // object turned on.
            case TreatmentMode.AllDone:  
                nextBtn.SetActive(true);  
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// MoveAdd shifts the tool 10 units left of wherever it is now, so two calls in a row move it
    /// 20 units. AllDone and any other value move nothing.
    /// </summary>
    public void moveToolsOutsideScreen()
    {
        switch (currTraetmentMode)
        {
            case TreatmentMode.Treatment1:
                iTween.MoveAdd(modeTools[0], iTween.Hash("amount", new Vector3(-10, 0, 0), "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.Treatment2:
                iTween.MoveAdd(modeTools[1], iTween.Hash("amount", new Vector3(-10, 0, 0), "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.Treatment3:
                iTween.MoveAdd(modeTools[2], iTween.Hash("amount", new Vector3(-10, 0, 0), "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.Treatment4:
                iTween.MoveAdd(modeTools[3], iTween.Hash("amount", new Vector3(-10, 0, 0), "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.MaskTreatment:
                iTween.MoveAdd(modeTools[4], iTween.Hash("amount", new Vector3(-10, 0, 0), "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Uses the tray's absolute position, so the tool returns there no matter how many times it was
    /// moved out.
    /// </summary>
    public void moveToolsInsideScreen()
    {
        switch (currTraetmentMode)
        {
            case TreatmentMode.Treatment1:
                iTween.MoveTo(modeTools[0], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.Treatment2:
                iTween.MoveTo(modeTools[1], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.Treatment3:
                iTween.MoveTo(modeTools[2], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.Treatment4:
                iTween.MoveTo(modeTools[3], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.MaskTreatment:
                iTween.MoveTo(modeTools[4], iTween.Hash("position", tray.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 1));
                break;

            case TreatmentMode.AllDone:
                
                break;
            default:
                break;
        }
    }


}
