/*
 * Runs the character selection screen. Start hides the flex ad and panel, staggers the title and
 * both characters into view, and shows the main-menu state ad 0.8 seconds later. After the
 * slide-ins, each of the three gets an endless ping-pong scale pulse. Clicking a character plays
 * the click sound, logs an event and stores its id in GameManager. It then punches that character
 * and pushes the GamePlay menu one second later.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : BaseMenu {

    public GameObject character1, character2;

    public GameObject onScreenPosCharacter1, onScreenPosCharacter2,title;
	// Use this for initialization
	void Start () {
        AdsManager.HideFlexAndPanel();


        StartCoroutine("showEverything");
        // Invoke finds the method by its name string, so this string must match AdsDelayCallBack
        // exactly.
        Invoke("AdsDelayCallBack", .8f);
		// Game Analytics
		UniversalAnalytics.LogScreenView ("Character Selection Screen");
	}
    void AdsDelayCallBack()
    {
        AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
        print("Ad Showed");
    }


    
    // Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Each wait is 0.2 s, so the title starts at 0.2 s, character1 at 0.4 s and character2 at 0.6
    /// s; the pulses begin at 0.6 s while the spring moves are still running.
    /// </summary>
    IEnumerator showEverything()
    {
        yield return new WaitForSeconds(0.2f);
        // The title goes to a fixed world position, while the characters go to the positions of
        // their marker objects.
        iTween.MoveTo(title, iTween.Hash("position", new Vector3(0, 3.8f, 0), "easeType", iTween.EaseType.spring, "loopType", iTween.LoopType.none, "time", 2));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(character1, iTween.Hash("position", onScreenPosCharacter1.transform.position, "easeType", iTween.EaseType.spring, "loopType", iTween.LoopType.none, "time", 1.5f));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(character2, iTween.Hash("position", onScreenPosCharacter2.transform.position, "easeType", iTween.EaseType.spring, "loopType", iTween.LoopType.none, "time", 1.5f));


        effectPunchInOut(title, 0.8f);
       
        effectPunchInOut(character1, 1.2f);
        effectPunchInOut(character2, 1.4f);

      

    }


    /// <summary>
    /// pingPong runs the scale back and forth without end, with time as the length of each pass.
    /// </summary>
    void effectPunchInOut(GameObject g,float time)
    {
        iTween.ScaleTo(g, iTween.Hash("scale", new Vector3(1.1f, 1.15f, 0), "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong, "time", time));
    }

    public void onCharacterBtnClick(int id)
    {
		// Game Analytics
		Singleton<SoundManager>.Instance.PlayClickSound ();
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_GAMEPLAY, Constants.GA_ACTION_TYPE_BUTTON, "CharacterSelectButton",1);

        // The id is stored before the delayed menu push, so it is already set when the GamePlay
        // menu opens.
        GameManager.Instance.selectedCharacter = id;
        StartCoroutine("CharacterBtnClicked", id);
    }
    IEnumerator CharacterBtnClicked(int id)
    {
        // Any id other than 1 animates character2.
        if (id == 1)
        {
            iTween.PunchScale(character1, iTween.Hash("amount", new Vector3(0.5f, 0.2f, 0), "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong, "time", 1));
            
        }
        else
        {
            iTween.PunchScale(character2, iTween.Hash("amount", new Vector3(0.5f, 0.2f, 0), "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong, "time", 1));
           
        }
        // The one-second wait lets the punch play before the menu changes.
        yield return new WaitForSeconds(1f);
        MenuManager.Instance.PushMenu(GameManager.GameState.GamePlay);
    }

    void scaleEffect(GameObject g)
    {
        // Tweens the x and y scale to 1 over half a second at a constant rate.
        iTween.ScaleTo(g, iTween.Hash("scale", new Vector3(1, 1, 0), "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "time", 0.5));
    }
}
