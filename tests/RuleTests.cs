/*
 * Drives the shared play-through up to a section, then gives a picker or tool input from outside
 * its step, and checks that panels, alphas, the progress fill and the treatment sub-mode stay
 * unchanged.
 */
using Xunit;

/// <summary>The checks that the steps rest on, through the example's scene.</summary>
public class RuleTests : Play
{
    [Fact]
    public void PickersTappedOutsideTheirStepChangeNothing()
    {
        // The cream picker's own check, with the tap handed in past the host's collider check.
        Do(Through("Treatment1"));
        Get("CreamTube").SendMessage("OnMouseDown");
        // Time passes before the checks, so a delayed change would show up.
        Do("wait 2.1");
        Assert.Equal(0f, Get("CreamPanel").transform.localScale.x);
        Assert.Equal(1f, Get("MainPanel").transform.localScale.x);
        Assert.Equal(Treatment2Script.Treatment2SubModes.Pimple, Get<Treatment2Script>("Treatment2").currMode);

        // The scene is built again so the second case starts from the beginning.
        Host.Build();
        Do(Through("Treatment4"));
        Get("FruitBowl").SendMessage("OnMouseDown");
        Do("FruitBowl OnNextBtnClicked", "wait 3.1");
        Assert.Equal(0f, Get("FruitPanel").transform.localScale.x);
        Assert.Equal(MaskModeScript.MaskSubModes.Mask, Get<MaskModeScript>("MaskTreatment").currMode);
    }

    [Fact]
    public void ToolsOverAnObjectOfAnotherNameChangeNothing()
    {
        Do(Through("Character choice"));
        // The suction tip is over an object it does not clean, so Redness keeps its full scale.
        Do("SuctionTip OnTriggerStay2D Redness 80");
        Assert.Equal(1f, Get("Redness").transform.localScale.x);
        // The two dirt contacts and the wait put Treatment1 in spray mode, which the last assert
        // expects to hold.
        Do("SuctionTip OnTriggerStay2D Dirt1 72", "SuctionTip OnTriggerStay2D Dirt2 72", "wait 1");
        Do("Spray OnTriggerEnter2D Redness 12");
        Assert.Equal(1f, Alpha("Redness"));
        Assert.Equal(0f, Alpha("DropsTreat1"));
        Assert.Equal(0f, Fill);
        Assert.Equal(Treatment1Script.Treatment1SubModes.Spraymode, Get<Treatment1Script>("Treatment1").currMode);
    }
}
