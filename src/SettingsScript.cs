/*
 * Runs an in-game settings menu. A toggle button fans a set of buttons out with iTween tweens or
 * collapses them back onto the menu button, and a private flag tracks which of the two comes next.
 * The sound button mutes or restores AudioListener.volume and swaps the icon to a sprite loaded
 * from Resources. Start sets that icon to match the current volume. The other callbacks play a
 * click sound through the SoundManager singleton, pop or push menus through MenuManager, or
 * advance GamePlay's treatment mode by one step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
 
     public GameObject[] buttons;
	 /// <summary>
	 /// True once the buttons are fanned out and false once they are collapsed; OnClick reads it to
	 /// choose a branch.
	 /// </summary>
	 private bool flag;
	 public GameObject musicOn;

    public GameObject menuButton;

    public GameObject parent;

    public GameObject BandagesScript;
    public GameObject nextBtn;

    public  void Start()
	{
		flag = false;

		// AudioListener.volume is global, so it may already be 0 when this menu starts; the icon
		// is set to match it.
		if (AudioListener.volume == 0)
		{
			Sprite img = Resources.Load("sound_off", typeof(Sprite)) as Sprite;   
			musicOn.GetComponent<Image> ().overrideSprite = img;
		}
		else
		{
			Sprite img = Resources.Load("sound_on", typeof(Sprite)) as Sprite;   
			musicOn.GetComponent<Image> ().overrideSprite = img;
		}
		
	}

	public void OnClick()
	{
		Singleton<SoundManager>.Instance.PlayClickSound ();
		Debug.Log ("settings...");
		if (flag) 
		{
			foreach(GameObject v in buttons)
			{
				Debug.Log ("play reverse tween");
				// Collapse shrinks each button to zero over 0.7s while it moves back to the menu
				// button over 0.5s.
				iTween.ScaleTo(v,Vector3.zero,0.7f);
                iTween.MoveTo(v, menuButton.transform.position, 0.5f);
                flag = true;
				flag = false;
			}
		} 
		else 
		{
           // Offset grows by 0.3 per button, so each button lands lower: with the menu button at y
           // = 10, the first moves by 10 - 4.5 = 5.5 and the second by 10 - 5.4 = 4.6.
           float offset = 1.5f;
			foreach (GameObject v in buttons) 
			{
				Debug.Log ("play forward tween");
				iTween.ScaleTo(v,Vector3.one,0.1f);
                iTween.MoveAdd(v, new Vector3(0, menuButton.GetComponent<RectTransform>().transform.position.y - (offset *3), 0), 0.5f);
                flag = true;
                offset = offset + 0.3f;
			}
		}
	}

	public void HomeBtnCallBack()
	{
		
        Singleton<SoundManager>.Instance.PlayClickSound();
        Debug.Log ("Home click...");
        MenuManager.Instance.PopMenuToState(GameManager.GameState.LevelSelection);
	}

	public void RedoBtnCallBack()
	{
		Singleton<SoundManager>.Instance.PlayClickSound ();
		// Pops the current menu, then pushes the game's current state so that state is entered
		// again.
		MenuManager.Instance.PopMenu ();
		MenuManager.Instance.PushMenu (GameManager.Instance.currentState);
	}

	public void SoundOnBtnCallBack()
	{
		Singleton<SoundManager>.Instance.PlayClickSound ();
		// Only a volume of exactly 0 counts as muted; any other value is set to 0.
		if(AudioListener.volume == 0)
		{
			AudioListener.volume =1;
			Sprite img = Resources.Load("sound_on", typeof(Sprite)) as Sprite;   
			musicOn.GetComponent<Image> ().overrideSprite = img;
		}
		else
		{
			AudioListener.volume = 0;
			Sprite img = Resources.Load("sound_off", typeof(Sprite)) as Sprite;   
			musicOn.GetComponent<Image> ().overrideSprite = img;
		}
	}

    public void OnNextButton()
    {
        Singleton<SoundManager>.Instance.PlayClickSound();
        // The next button is hidden in every mode before the switch runs.
        nextBtn.SetActive(false);

        // Treatment3 calls BandagesAllDone before it switches; MaskTreatment does nothing here,
        // and AllDone pushes level selection.
        switch (parent.GetComponent<GamePlay>().currTraetmentMode)
        {
            case GamePlay.TreatmentMode.Treatment1:
                parent.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.Treatment2);
                break;
            case GamePlay.TreatmentMode.Treatment2:
                parent.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.Treatment3);
                break;
            case GamePlay.TreatmentMode.Treatment3:
                BandagesScript.GetComponent<BandageSelectScript>().BandagesAllDone();
                parent.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.Treatment4);
                break;
            case GamePlay.TreatmentMode.Treatment4:
                parent.GetComponent<GamePlay>().SwitchState(GamePlay.TreatmentMode.MaskTreatment);
                break;
            case GamePlay.TreatmentMode.MaskTreatment:
                break;
            case GamePlay.TreatmentMode.AllDone:
                MenuManager.Instance.PushMenu(GameManager.GameState.LevelSelection);
                break;
        }
    }
}
