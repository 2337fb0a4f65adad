/*
 * Tests MenuManager's screen stack on a scene with one empty BaseMenu prefab per state, where only
 * ExitPopUp is a popup. The constructor builds that scene again for each test. Each helper ends by
 * running one frame, so every assertion sees the scene after the manager has handled the call. A
 * screen counts as shown only when GameObject.Find can reach its clone by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

/// <summary>MenuManager's stack on a small scene of empty screens.</summary>
public class MenuManagerTests
{
    readonly GameManager game;

    public MenuManagerTests()
    {
        // xUnit makes a new instance for each test, so this reset gives every test an empty scene.
        PlayerLoop.Reset();
        game = new GameObject("GameManager").AddComponent<GameManager>();
        MenuManager menus = new GameObject("MenuManager").AddComponent<MenuManager>();
        menus.menuPrefabs = new List<BaseMenu>();
        foreach (State state in new[] { State.MainMenu, State.LevelSelection, State.GamePlay, State.ExitPopUp })
        {
            BaseMenu prefab = new GameObject(state.ToString()) { isPrefab = true }.AddComponent<BaseMenu>();
            prefab.state = state;
            // Only the exit popup leaves the screen beneath it in view.
            prefab.isPopup = state == State.ExitPopUp;
            menus.menuPrefabs.Add(prefab);
        }
        // The first frame lets the managers start, and every test expects the main menu to be on
        // screen after it.
        Frame();
    }

    static void Frame() { PlayerLoop.Run(PlayerLoop.frameTime); }
    /// <summary>
    /// Instantiated copies are named with a "(Clone)" suffix, and Find returns null for hidden or
    /// destroyed screens.
    /// </summary>
    static GameObject Screen(State state) => GameObject.Find(state + "(Clone)");

    static void Push(State state)
    {
        MenuManager.Instance.PushMenu(state);
        Frame();
    }

    static void Back()
    {
        Input.PressKey(KeyCode.Escape);
        Frame();
    }

    [Fact]
    public void PushHidesTheScreenBelowButNotUnderAPopup()
    {
        Assert.NotNull(Screen(State.MainMenu));
        Push(State.LevelSelection);
        Assert.Null(Screen(State.MainMenu));
        Assert.NotNull(Screen(State.LevelSelection));
        Push(State.ExitPopUp);
        Assert.NotNull(Screen(State.LevelSelection));
        Assert.NotNull(Screen(State.ExitPopUp));
        // Pushing records the state it left as previousState.
        Assert.Equal(State.LevelSelection, game.previousState);
        Assert.Equal(State.ExitPopUp, game.currentState);
    }

    [Fact]
    public void PopDestroysTheTopScreenShowsTheOneBelowAndKeepsTheState()
    {
        Push(State.LevelSelection);
        GameObject top = Screen(State.LevelSelection);
        MenuManager.Instance.PopMenu();
        Frame();
        // Unity's == reports a destroyed object as null even though the held reference is not a C#
        // null.
        Assert.True(top == null);
        Assert.NotNull(Screen(State.MainMenu));
        Assert.Equal(State.LevelSelection, game.currentState);
    }

    [Fact]
    public void PopMenuToStatePopsUntilThatScreenIsOnTop()
    {
        Push(State.LevelSelection);
        Push(State.GamePlay);
        Push(State.ExitPopUp);
        MenuManager.Instance.PopMenuToState(State.LevelSelection);
        Frame();
        Assert.NotNull(Screen(State.LevelSelection));
        Assert.Null(Screen(State.GamePlay));
        Assert.Null(Screen(State.ExitPopUp));
        // The main menu stays hidden because LevelSelection, which is not a popup, is on top.
        Assert.Null(Screen(State.MainMenu));
    }

    [Fact]
    public void PopThenPushOfTheCurrentStateBuildsAFreshScreen()
    {
        Push(State.GamePlay);
        GameObject first = Screen(State.GamePlay);
        MenuManager.Instance.PopMenu();
        // The pop left currentState at GamePlay, so this push builds a new GamePlay screen, not
        // the destroyed one.
        MenuManager.Instance.PushMenu(game.currentState);
        Frame();
        Assert.True(first == null);
        Assert.NotNull(Screen(State.GamePlay));
        Assert.Null(Screen(State.MainMenu));
    }

    [Fact]
    public void BackKeyPopsAndOnlyTheMainMenuOpensTheQuitPopup()
    {
        Push(State.LevelSelection);
        Back();
        Assert.Null(Screen(State.LevelSelection));
        Assert.NotNull(Screen(State.MainMenu));
        // On the main menu, Back opens the quit popup instead of popping.
        Back();
        Assert.NotNull(Screen(State.ExitPopUp));
        Assert.NotNull(Screen(State.MainMenu));
        Back();
        Assert.Null(Screen(State.ExitPopUp));
        Assert.NotNull(Screen(State.MainMenu));
    }
}
