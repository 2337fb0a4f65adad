/*
 * Plays the example game from start to finish, one test per stage: start-up, main menu, character
 * choice, the four treatments, the mask treatment, the settings buttons, the back key, pausing and
 * the canvas camera. At each hand-over the tests check the game state, the current sub-mode,
 * tools' notDone flags, fill and alpha levels, positions and the logged ad, sound and analytics
 * lines. A number after a contact step counts repeats, so fill values add up in tenths.
 */
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

/// <summary>One test for each part of the game, run from the example's scene on typed input.</summary>
public class GameTests : Play
{
    [Fact]
    public void Start_KeepsOneGameManagerLoadsThePartsAndBringsInTheMainMenu()
    {
        // A second GameManager added after the first must be gone within four seconds, leaving the
        // first as Instance. The list entries checked next show the character data were loaded.
        GameManager game = GameManager.Instance;
        new GameObject("SecondGameManager").AddComponent<GameManager>();
        Do("wait 4");
        Assert.Null(GameObject.Find("SecondGameManager"));
        Assert.Same(game, GameManager.Instance);
        Assert.Equal("GamePlay/Character/Boy/Lips/", game.characterLipsScreamList[1].resourcePath);
        Assert.Equal(2.11f, game.characterHairList[1].offset.y);
        Assert.Equal(State.MainMenu, State);
        Assert.Contains("[ads] ShowFlexAndPanel", log.ToString());
        Assert.Contains("[analytics] screen Home Screen", log.ToString());
        AssertAt("Doctor", -2, -1);
        AssertAt("PlayButton", 0, -4);
        AssertAt("Title", 0, 4);
    }

    [Fact]
    public void Play_ClicksLogsAndPushesLevelSelectionAfterOneSecond()
    {
        // The state changes only after one second: it is still MainMenu at 0.9 s and
        // LevelSelection at 1.1 s. The menu is then inactive, not destroyed.
        Do("wait 3", "MainMenu(Clone) onPlayBtnClick", "wait 0.9");
        Assert.Contains("[sound] click", log.ToString());
        Assert.Contains("[analytics] event GamePlay/Button/Play Button 1", log.ToString());
        Assert.Equal(State.MainMenu, State);
        Do("wait 0.2");
        Assert.Equal(State.LevelSelection, State);
        Assert.False(Get("MainMenu(Clone)").activeInHierarchy);
    }

    [Fact]
    public void CharacterChoice_StoresTheCharacterAndStartsTreatment1()
    {
        Do(Through("Play"));
        // Leaving the menu hides the banner ads at once, and the MAINMENU game-state ad follows
        // half a second later.
        Assert.Contains("[ads] HideFlexAndPanel", log.ToString());
        Do("wait 0.5");
        Assert.Contains("[ads] ShowGameStateAd MAINMENU", log.ToString());
        Do("LevelSelection(Clone) onCharacterBtnClick 2");
        // The choice is stored at once, but the state stays LevelSelection for a second before
        // GamePlay opens in suction mode.
        Assert.Equal(2, GameManager.Instance.selectedCharacter);
        Assert.Equal(State.LevelSelection, State);
        Do("wait 1");
        Assert.Equal(State.GamePlay, State);
        Assert.Equal(Treatment1Script.Treatment1SubModes.SuctionMode, Get<Treatment1Script>("Treatment1").currMode);
    }

    [Fact]
    public void Treatment1_SuctionSprayAndCottonHandOverToTreatment2()
    {
        Do(Through("Character choice"));
        Treatment1Script treatment = Get<Treatment1Script>("Treatment1");
        // Clearing one dirt patch does not end suction mode. The second patch and a second's wait
        // bring the spray and clear the suction tool's notDone.
        Do("SuctionTip OnTriggerStay2D Dirt1 72");
        Assert.False(Get("Dirt1").activeInHierarchy);
        Assert.Equal(Treatment1Script.Treatment1SubModes.SuctionMode, treatment.currMode);
        Do("SuctionTip OnTriggerStay2D Dirt2 72", "wait 1");
        Assert.Equal(Treatment1Script.Treatment1SubModes.Spraymode, treatment.currMode);
        Assert.False(Get<DragScript>("Suction").notDone);

        // The spray fills the drops in ten passes; the pass after that hands over to the cotton.
        Do("Spray OnTriggerEnter2D DropsTreat1 3");
        Assert.Equal(0.3f, Fill, 3);
        Do("Spray OnTriggerEnter2D DropsTreat1 7");
        Assert.Equal(1f, Alpha("DropsTreat1"), 3);
        Assert.Equal(Treatment1Script.Treatment1SubModes.Spraymode, treatment.currMode);
        // Full drops after ten contacts still keep spray mode. Only the eleventh contact and a
        // second's wait move on to the cotton.
        Do("Spray OnTriggerEnter2D DropsTreat1", "wait 1");
        Assert.Equal(Treatment1Script.Treatment1SubModes.CottonMode, treatment.currMode);

        // The cotton counts from zero, so four contacts give Fill 0.4. Eleven in all plus 0.4 s
        // wipe the drops to alpha 0.
        Do("Cotton OnTriggerEnter2D Redness 10", "Cotton OnTriggerEnter2D DropsTreat1 4");
        Assert.Equal(0.9f, Alpha("Redness"), 3);
        Assert.Equal(0.4f, Fill, 3);
        Do("Cotton OnTriggerEnter2D DropsTreat1 7", "wait 0.4");
        Assert.Equal(0f, Alpha("DropsTreat1"));
        // AllDone turns the cotton's collider off, so no later contact restarts cottonDone.
        Assert.False(Get<BoxCollider2D>("Cotton").enabled);
        // The treatment switch comes later than AllDone: still Treatment1 at 0.4 s, Treatment2 at
        // 0.6 s, with Treatment1 then inactive.
        Assert.Equal(GamePlay.TreatmentMode.Treatment1, Treatment);
        Do("wait 0.2");
        Assert.Equal(GamePlay.TreatmentMode.Treatment2, Treatment);
        Assert.False(Get("Treatment1").activeInHierarchy);
    }

    [Fact]
    public void Treatment2_PopperLaserAndCreamHandOverToTreatment3()
    {
        Do(Through("Treatment1"));
        Treatment2Script treatment = Get<Treatment2Script>("Treatment2");
        // Eighty stays on each of three pimples bring the laser. Eighty on each of two scars bring
        // the cream and clear the laser's notDone.
        Do("PopperTip OnTriggerStay2D Pimple1 80", "PopperTip OnTriggerStay2D Pimple2 80", "PopperTip OnTriggerStay2D Pimple3 80");
        Assert.Equal(Treatment2Script.Treatment2SubModes.Lazer, treatment.currMode);
        Do("LaserTip OnTriggerStay2D Scar1 80", "LaserTip OnTriggerStay2D Scar2 80");
        Assert.Equal(Treatment2Script.Treatment2SubModes.Cream, treatment.currMode);
        Assert.False(Get<DragScript>("Laser").notDone);

        // The cream choice needs a press and, 2.1 s later, a selection. Choice 3 puts sprite
        // GamePlay/Treatment2/3 on the cream.
        Do("CreamTube OnMouseDown", "wait 2.1", "CreamTube OnCreamSelected 3");
        Assert.Equal(1f, Get("CreamPanel").transform.localScale.x, 3);
        Assert.Equal("GamePlay/Treatment2/3", Get<SpriteRenderer>("Cream").sprite.name);
        Do("Cream OnTriggerEnter2D Blackheads 4");
        Assert.Equal(0.4f, Fill, 3);
        // Eleven blackhead contacts and 1.1 s reach Treatment3, set the main panel's scale back to
        // 1 and hide the cream.
        Do("Cream OnTriggerEnter2D Blackheads 7", "wait 1.1");
        Assert.Equal(GamePlay.TreatmentMode.Treatment3, Treatment);
        Assert.Equal(1f, Get("MainPanel").transform.localScale.x, 3);
        Assert.False(Get("Cream").activeSelf);
    }

    [Fact]
    public void Treatment3_TweezerBandageAndNextHandOverToTreatment4()
    {
        Do(Through("Treatment2"));
        Treatment3Script treatment = Get<Treatment3Script>("Treatment3");
        // Two splinters leave the tweezer working with notDone true. The third switches to
        // bandages and clears it.
        Do("TweezerTip OnTriggerEnter2D Splinter1", "TweezerTip OnTriggerEnter2D Splinter2");
        Assert.Equal(Treatment3Script.Treatment3SubModes.Tweezer, treatment.currMode);
        Assert.True(Get<DragScript>("Tweezer").notDone);
        Do("TweezerTip OnTriggerEnter2D Splinter3");
        Assert.Equal(Treatment3Script.Treatment3SubModes.Bandages, treatment.currMode);
        Assert.False(Get<DragScript>("Tweezer").notDone);

        Do("wait 1", "BandageBox OnMouseDown", "wait 2.1");
        Assert.Equal(1f, Get("BandagePanel").transform.localScale.x, 3);
        // NextButton stays hidden until a bandage is chosen. Choice 2 gives Bandage2 the sprite
        // GamePlay/Treatment3/2, and pressing Next hides the button again.
        Assert.False(Get("NextButton").activeSelf);
        Do("BandageBox OnBandageSelected 2");
        Assert.True(Get("NextButton").activeSelf);
        Assert.Equal("GamePlay/Treatment3/2", Get<SpriteRenderer>("Bandage2").sprite.name);
        Do("Settings OnNextButton");
        Assert.False(Get("NextButton").activeSelf);
        Assert.Equal(GamePlay.TreatmentMode.Treatment4, Treatment);
    }

    [Fact]
    public void Treatment4_MicroscopeShowerAndTowelHandOverToTheMaskTreatment()
    {
        Do(Through("Treatment3"));
        Treatment4Script treatment = Get<Treatment4Script>("Treatment4");
        // A germ under the lens shows at alpha 1. After ten exits Germ2 is at alpha 0 and Fill
        // stands at 0.4.
        Do("Lens OnTriggerEnter2D Germ2");
        Assert.Equal(1f, Alpha("Germ2"));
        Do("Lens OnTriggerExit2D Germ2 10", "Lens OnTriggerEnter2D Germ3");
        Assert.Equal(0f, Alpha("Germ2"));
        Assert.Equal(0.4f, Fill, 3);
        // Fifteen exits over Germ3 are not enough; the sixteenth switches to the shower and clears
        // the microscope's notDone.
        Do("Lens OnTriggerExit2D Germ3 15");
        Assert.Equal(Treatment4Script.Treatment4SubModes.Micrscope, treatment.currMode);
        Do("Lens OnTriggerExit2D Germ3");
        Assert.Equal(Treatment4Script.Treatment4SubModes.Shower, treatment.currMode);
        Assert.False(Get<DragScript>("Microscope").notDone);

        // A full fill after ten water contacts does not end the shower. One more contact, the
        // release and a second's wait bring the towel.
        Do("Shower OnMouseDown", "Shower OnTriggerEnter2D WaterTreat4 10");
        Assert.Equal(1f, Fill, 3);
        Assert.Equal(Treatment4Script.Treatment4SubModes.Shower, treatment.currMode);
        Do("Shower OnTriggerEnter2D WaterTreat4", "Shower OnMouseUp", "wait 1");
        Assert.Equal(Treatment4Script.Treatment4SubModes.Towel, treatment.currMode);

        // The towel goes back to its tray slot on release.
        Do("mouse 360 140", "Towel OnMouseDown", "mouse 400 600", "Towel OnMouseDrag");
        AssertAt("Towel", 3.4f, -0.4f);
        Do("Towel OnMouseUp", "wait 0.6");
        AssertAt("Towel", 3, -5);
        // Towel contacts raise Fill and fade the water together: three give Fill 0.3 and alpha
        // 0.7. Twelve in all reach AllDone, and 2.1 s later comes the mask treatment.
        Do("Towel OnTriggerEnter2D WaterTreat4 3");
        Assert.Equal(0.3f, Fill, 3);
        Assert.Equal(0.7f, Alpha("WaterTreat4"), 3);
        Do("Towel OnTriggerEnter2D WaterTreat4 9");
        Assert.Equal(Treatment4Script.Treatment4SubModes.AllDone, treatment.currMode);
        Do("wait 2.1");
        Assert.Equal(GamePlay.TreatmentMode.MaskTreatment, Treatment);
    }

    [Fact]
    public void MaskTreatment_RunsToAllDoneAndNextGoesBackToCharacterChoice()
    {
        Do(Through("Treatment4"));
        MaskModeScript mask = Get<MaskModeScript>("MaskTreatment");
        // Five brush strokes half fill the mask; eleven in all switch to the fruit choice.
        Do("Brush OnTriggerEnter2D FaceMask 5");
        Assert.Equal(0.5f, Fill, 3);
        Do("Brush OnTriggerEnter2D FaceMask 6");
        Assert.Equal(MaskModeScript.MaskSubModes.Fruit, mask.currMode);
        // Choosing fruit 3 shows FruitNextButton and sets the fruit sprite. Next and 3.1 s later
        // bring the mask shower.
        Do("wait 1", "FruitBowl OnMouseDown", "wait 2", "FruitBowl OnFruitSelected 3");
        Assert.True(Get("FruitNextButton").activeSelf);
        Assert.Equal("GamePlay/MaskTreatment/Fruit/3", Get<SpriteRenderer>("Fruits").sprite.name);
        Do("FruitBowl OnNextBtnClicked", "wait 3.1");
        Assert.Equal(MaskModeScript.MaskSubModes.Shower, mask.currMode);

        // The fruit stays kinematic through three water contacts and falls free from the fourth,
        // when the mask is at alpha 0.6. Eleven contacts and 1.3 s leave it below y 0 and hand
        // over to the towel.
        Do("MaskShower OnTriggerEnter2D WaterMaskMode 3");
        Assert.True(Get<Rigidbody2D>("Fruits").isKinematic);
        Do("MaskShower OnTriggerEnter2D WaterMaskMode");
        Assert.False(Get<Rigidbody2D>("Fruits").isKinematic);
        Assert.Equal(0.6f, Alpha("FaceMask"), 3);
        Do("MaskShower OnTriggerEnter2D WaterMaskMode 7", "wait 1.3");
        Assert.True(Get("Fruits").transform.position.y < 0);
        Assert.Equal(MaskModeScript.MaskSubModes.Towel, mask.currMode);
        // Twelve towel contacts reach AllDone with NextButton hidden. 2.1 s later the treatment
        // mode is AllDone and the button shows, and Next returns to the character choice.
        Do("MaskTowel OnTriggerEnter2D WaterMaskMode 12");
        Assert.Equal(MaskModeScript.MaskSubModes.AllDone, mask.currMode);
        Assert.False(Get("NextButton").activeSelf);
        Do("wait 2.1");
        Assert.Equal(GamePlay.TreatmentMode.AllDone, Treatment);
        Assert.True(Get("NextButton").activeSelf);
        Do("Settings OnNextButton");
        Assert.Equal(State.LevelSelection, State);
        Assert.True(Get("LevelSelection(Clone)").activeInHierarchy);
    }

    [Fact]
    public void Settings_OpenAndCloseTheButtonsAndTurnTheSoundOffAndOn()
    {
        Do(Through("Character choice"));
        // Opening grows HomeButton to scale 1 and raises it to y 7.5 within 0.6 s. Closing shrinks
        // it to 0 and brings it back to y 6 within 0.8 s.
        Do("Settings OnClick", "wait 0.6");
        Assert.Equal(1f, Get("HomeButton").transform.localScale.x, 3);
        AssertAt("HomeButton", 3, 7.5f);
        AssertAt("SoundButton", 3, 5.7f);
        Do("Settings OnClick", "wait 0.8");
        Assert.Equal(0f, Get("HomeButton").transform.localScale.x, 3);
        AssertAt("HomeButton", 3, 6);

        // Each call flips the sound: volume 0 with the off sprite, then back to 1 with the on
        // sprite.
        Do("Settings SoundOnBtnCallBack");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("sound_off", Get<UnityEngine.UI.Image>("SoundButton").overrideSprite.name);
        Do("Settings SoundOnBtnCallBack");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("sound_on", Get<UnityEngine.UI.Image>("SoundButton").overrideSprite.name);
    }

    [Fact]
    public void Settings_RedoRebuildsTheGamePlayScreenAndHomeGoesBackToCharacterChoice()
    {
        Do(Through("Character choice"));
        Do("SuctionTip OnTriggerStay2D Dirt1 72");
        GameObject first = Get("GamePlay(Clone)");
        Do("Settings RedoBtnCallBack", "wait 0.1");
        // Unity's overloaded == reports a destroyed object as null while the C# reference itself
        // is not null, so Assert.Null would not see it. Dirt1 active again shows the rebuilt
        // screen starts afresh.
        Assert.True(first == null);
        Assert.True(Get("Dirt1").activeInHierarchy);
        Assert.Equal(State.GamePlay, State);
        Do("Settings HomeBtnCallBack");
        Assert.Null(Get("GamePlay(Clone)"));
        Assert.True(Get("LevelSelection(Clone)").activeInHierarchy);
    }

    [Fact]
    public void BackKey_PopsScreensAndOnTheMainMenuOpensTheQuitPopup()
    {
        Do(Through("Character choice"));
        // The first Escape goes from GamePlay back to LevelSelection. Two more reach the main menu
        // and open the quit popup.
        Do("key Escape");
        Assert.True(Get("LevelSelection(Clone)").activeInHierarchy);
        Do("key Escape", "key Escape", "wait 2");
        Assert.True(Get("MainMenu(Clone)").activeInHierarchy);
        AssertAt("QuitPanel", 0, 0);
        // No removes the popup. Escape opens it again, and Yes quits the application.
        Do("ExitPopUp(Clone) NoBtnCallBack");
        Assert.Null(Get("ExitPopUp(Clone)"));
        Do("key Escape", "ExitPopUp(Clone) YesBtnCallBack");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Pause_HoldsTimedStepsUntilUnpaused()
    {
        // While paused, three seconds do not run the one-second delay after Play. After unpausing
        // it runs in full, so 1.1 s reach LevelSelection.
        Do("wait 3", "GameManager PauseGame", "MainMenu(Clone) onPlayBtnClick", "wait 3");
        Assert.Equal(State.MainMenu, State);
        Do("GameManager UnPauseGame", "wait 1.1");
        Assert.Equal(State.LevelSelection, State);
    }

    [Fact]
    public void CanvasCameraSet_GivesTheCanvasTheMainCamera()
    {
        // With no steps run, the canvas already has Camera.main as its world camera.
        Assert.Same(Camera.main, Get<Canvas>("Canvas").worldCamera);
    }
}
