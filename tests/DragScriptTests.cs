/*
 * Checks DragScript on a tool that an endless punch tween keeps shaking. A press ends the punch. A
 * drag then moves the tool with the mouse, keeping the offset the press had. Clearing notDone
 * stops the drag from moving it.
 */
using UnityEngine;
using Xunit;

public class DragScriptTests
{
    [Fact]
    public void PressStopsThePunchAndTheDragFollowsTheMouseUntilNotDoneIsCleared()
    {
        PlayerLoop.Reset();
        new GameObject("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        GameObject tool = new GameObject("Tool");
        DragScript drag = tool.AddComponent<DragScript>();
        // A looping punch never ends on its own, so only the press can have removed it, as the
        // empty check below shows.
        iTween.PunchPosition(tool, iTween.Hash("amount", new Vector3(0, 0.9f, 0), "name", "punch", "loopType", iTween.LoopType.loop, "time", 1));
        PlayerLoop.Run(0.1f);

        // The press is 0.4 to the right of the tool, and the drag keeps that offset.
        Input.mousePosition = new Vector3(400, 640, 0);
        tool.SendMessage("OnMouseDown");
        Assert.Empty(tool.GetComponents<iTween>());
        Input.mousePosition = new Vector3(500, 690, 0);
        tool.SendMessage("OnMouseDrag");
        Assert.Equal(1f, tool.transform.position.x, 3);
        Assert.Equal(0.5f, tool.transform.position.y, 3);

        // With notDone false the next drag leaves x at 1, although the mouse moved another 100
        // pixels right.
        drag.notDone = false;
        Input.mousePosition = new Vector3(600, 640, 0);
        tool.SendMessage("OnMouseDrag");
        Assert.Equal(1f, tool.transform.position.x, 3);
    }
}
