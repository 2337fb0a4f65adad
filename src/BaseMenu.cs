/*
 * Base component for menus that holds a game state and popup flag; by default the back button pops
 * the top menu from MenuManager.
 */
using UnityEngine;

public class BaseMenu : MonoBehaviour {
    public GameManager.GameState state;
    public bool isPopup;

    public virtual void BackBtnPressed()
    {
        MenuManager.Instance.PopMenu();
    }

    public virtual void NextButtonPressed()
    {

    }

    public void MenuWillAppear()
    {

    }
    public void MenuDidAppear()
    {

    }
    public void MenuWillDisappear()
    {

    }
    public void MenuDidDisappear()
    {

    }
}
