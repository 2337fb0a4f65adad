/*
 * Animates the home screen and leaves it when play is pressed. Start shows the flex ad and panel,
 * logs the screen view and runs a timed intro. In the intro the doctor, play button and title
 * slide to the positions of their onscreen marker objects. The play button then settles to unit
 * scale and starts pulsing. Pressing play plays the click sound, logs an event, punches the button
 * and pushes the LevelSelection menu one second later.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : BaseMenu
{

    public GameObject playBtn, title, doctor;
    public GameObject doctorOnscreenBase, doctorOffscreenBase, playBtnOnscreenBase, titleOnscreenBase;
    // Use this for initialization

    void Start () {
		AdsManager.ShowFlexAndPanel ();

		// Game Analytics
		UniversalAnalytics.LogScreenView ("Home Screen");

        StartCoroutine("showEverything");

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// The doctor moves at 0.2 s, the play button at 0.4 s, the title at 1.3 s, the scale settle at
    /// 1.4 s and the pulse from 1.9 s; the play button's two-second move is still running when its
    /// scale changes.
    /// </summary>
    IEnumerator showEverything()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(doctor, iTween.Hash("position", doctorOnscreenBase.transform.position, "easeType", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.none, "time", 0.5f));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(playBtn, iTween.Hash("position", playBtnOnscreenBase.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 2));

        yield return new WaitForSeconds(0.9f);
        iTween.MoveTo(title, iTween.Hash("position", titleOnscreenBase.transform.position, "easeType", iTween.EaseType.easeOutQuint, "loopType", iTween.LoopType.none, "time", 2));
        yield return new WaitForSeconds(0.1f);
        // The half-second settle to scale 1 ends at 1.9 s, just as the pulse begins, so the pulse
        // starts from unit scale.
        scaleEffect(playBtn);
        yield return new WaitForSeconds(0.5f);
        effectPunchInOut(playBtn, 1);
    }


    void effectPunchInOut(GameObject g, float time)
    {
        iTween.ScaleTo(g, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 0), "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong, "time", time));
    }
    public void onPlayBtnClick()
    {
		// Game Analytics
		Singleton<SoundManager>.Instance.PlayClickSound ();
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_GAMEPLAY, Constants.GA_ACTION_TYPE_BUTTON, "Play Button",1);

        StartCoroutine("playClicked");
    }
    IEnumerator playClicked()
    {
        iTween.PunchScale(playBtn, iTween.Hash("amount", new Vector3(0.5f, 0.2f, 0), "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong, "time", 1));
        // The wait lets the one-second punch play before the menu changes.
        yield return new WaitForSeconds(1f);
        MenuManager.Instance.PushMenu(GameManager.GameState.LevelSelection);
    }

    void scaleEffect(GameObject g)
    {
        iTween.ScaleTo(g, iTween.Hash("scale", new Vector3(1, 1, 0), "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.5));
    }
    /// <summary>
    /// Shifts the object along x by amount relative to its current position, over one second.
    /// </summary>
    void moveAdd(GameObject g, float amount)
    {
        iTween.MoveAdd(g, iTween.Hash("x", amount, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 1));
    }
}
