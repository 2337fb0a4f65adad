using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stack of open screens. Each push builds the state's screen from its prefab and hides the
/// screen below, unless the new one is a popup; each pop destroys the top screen and shows the one
/// below again.
/// </summary>
public class MenuManager : Singleton<MenuManager> {

	// One prefab per GameState that has a screen, found by its BaseMenu.state.
	public List<BaseMenu> menuPrefabs;

	List<BaseMenu> menuStack = new List<BaseMenu> ();

	// Use this for initialization
	void Start () {
		PushMenu (GameManager.Instance.initialState);
	}

	// Update is called once per frame
	void Update () {
		// Escape is also the phone's back button. Only the main menu opens the quit popup; any
		// other screen handles back itself.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			BaseMenu top = menuStack [menuStack.Count - 1];
			if (top.state == GameManager.GameState.MainMenu)
				PushMenu (GameManager.GameState.ExitPopUp);
			else
				top.BackBtnPressed ();
		}
	}

	public void PushMenu (GameManager.GameState state)
	{
		BaseMenu menu = Instantiate (menuPrefabs.Find (m => m.state == state));
		if (!menu.isPopup && menuStack.Count > 0)
			menuStack [menuStack.Count - 1].gameObject.SetActive (false);
		menuStack.Add (menu);

		GameManager.Instance.previousState = GameManager.Instance.currentState;
		GameManager.Instance.currentState = state;
		GameManager.Instance.ChangeGameStateTo (state);
	}

	/// <summary>
	/// Leaves GameManager.currentState as it is, so a pop followed by a push of that state builds
	/// the screen afresh.
	/// </summary>
	public void PopMenu ()
	{
		BaseMenu top = menuStack [menuStack.Count - 1];
		menuStack.RemoveAt (menuStack.Count - 1);
		Destroy (top.gameObject);
		menuStack [menuStack.Count - 1].gameObject.SetActive (true);
	}

	public void PopMenuToState (GameManager.GameState state)
	{
		while (menuStack [menuStack.Count - 1].state != state)
			PopMenu ();
	}
}
