/*
 * Runs the fourth treatment as a chain of sub-modes: Micrscope, Shower, Towel and then AllDone.
 * Each step is marked by which tool becomes clickable and bounces. SwitchMode empties the progress
 * filler and disables every tool collider, then enables only the current tool. It also moves the
 * previous tool aside and slides the progress bar in for the Shower and Towel steps. AllDone sends
 * the towel to its tray slot and, two seconds later, tells the GamePlay on parentToNotify to
 * switch to MaskTreatment. gotoBasePosition returns the current step's tool to its tray slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Treatment4Script : MonoBehaviour {

    public Treatment4SubModes currMode;

    /// <summary>
    /// The Micrscope, Shower and Towel steps use tools[0], tools[1] and tools[2] in turn. Each
    /// needs a Collider2D, and tools[0] also needs a BoxCollider2D and a Renderer.
    /// </summary>
    public List<GameObject> tools;

    /// <summary>
    /// Only slots 0 and 2 are read: tools[1] returns to slot 0 and tools[2] to slot 2.
    /// </summary>
    public List<GameObject> toolsTrayPos;

    public GameObject MicroScopeBase,progressBar,progressBarBase,progressBarFiller;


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
		SwitchMode(Treatment4SubModes.Micrscope);

		// Game Analytics
		UniversalAnalytics.LogScreenView ("Treatment4 Screen");
    }
    public void SwitchMode(Treatment4SubModes mode)
    {
        // Reset on every switch, so each step's bar starts empty.
        progressBarFiller.GetComponent<Image>().fillAmount = 0;
        currMode =  mode;

        // Disabling all colliders first leaves only the current step's tool clickable.
        foreach (GameObject go in tools)
            go.GetComponent<Collider2D>().enabled = false;

        switch (currMode)
        {
            case Treatment4SubModes.Micrscope:

                // Places the tool left of this object by a third of its rendered width, e.g. a
                // 3-unit-wide renderer lands 1 unit left.
                var size = tools[0].GetComponent<Renderer>().bounds.size/3;
                iTween.MoveTo(tools[0], iTween.Hash("position", gameObject.transform.position-new Vector3(size.x,0,0), "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));
                // The looping punch, named "punch", keeps bouncing the tool to invite a click.
                iTween.PunchPosition(tools[0], iTween.Hash("amount", new Vector3(0, 0.9f, 0), "name", "punch", "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.loop, "time", 1));
               tools[0].GetComponent<BoxCollider2D>().enabled = true;

                break;
            case Treatment4SubModes.Shower:
                // The microscope goes to MicroScopeBase rather than to a tray slot.
                iTween.MoveTo(tools[0], iTween.Hash("position", MicroScopeBase.transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));


                iTween.PunchPosition(tools[1], iTween.Hash("amount", new Vector3(0, 0.9f, 0), "name", "punch", "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.loop, "time", 1));
                tools[1].GetComponent<Collider2D>().enabled = true;

                iTween.MoveTo(progressBar, iTween.Hash("position", progressBarBase.transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));

                break;

            case Treatment4SubModes.Towel:
                iTween.MoveTo(tools[1], iTween.Hash("position", toolsTrayPos[0].transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));
                progressBarFiller.GetComponent<Image>().fillAmount =0;
                iTween.PunchPosition(tools[2], iTween.Hash("amount", new Vector3(0, 0.9f, 0), "name", "punch", "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.loop, "time", 1));
                tools[2].GetComponent<Collider2D>().enabled = true;

                iTween.MoveTo(progressBar, iTween.Hash("position", progressBarBase.transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));

                break;
            case Treatment4SubModes.AllDone:
                iTween.MoveTo(tools[2], iTween.Hash("position", toolsTrayPos[2].transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));
                // StartCoroutine finds the coroutine by its name string, so this string must match
                // StartMaskScene.
                StartCoroutine("StartMaskScene");
                break;
            default:
                break;
        }
    }

    IEnumerator StartMaskScene()
    {
        // The two-second delay outlasts the towel's 0.5 s move before mask mode takes over.
        yield return new WaitForSeconds(2);

        parentToNotify.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.MaskTreatment);
    }
    public void gotoBasePosition()
    {
        // Micrscope has no tray slot, so nothing moves for it; AllDone falls to default and moves
        // nothing either.
        switch (currMode)
        {
            case Treatment4SubModes.Micrscope:
                break;
            case Treatment4SubModes.Shower:
                iTween.MoveTo(tools[1], iTween.Hash("position", toolsTrayPos[0].transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));
                break;

            case Treatment4SubModes.Towel:
                iTween.MoveTo(tools[2], iTween.Hash("position", toolsTrayPos[2].transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));
                break;
            
            default:
                break;
        }      
    }

    /// <summary>
    /// SwitchMode's cases follow this order, and reaching AllDone starts the hand-off to GamePlay.
    /// </summary>
    public enum Treatment4SubModes
    {
        Micrscope, Shower,Towel,AllDone
    }
}
