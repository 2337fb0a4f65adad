using UnityEngine;

/// <summary>
/// Lets the player drag the tool it sits on. The tool scripts on the tool's tip reach it as their
/// immediateParent and clear notDone when their step is over, which stops the drag.
/// </summary>
public class DragScript : MonoBehaviour
{
    public bool notDone = true;

    private Vector3 screenPoint;
    private Vector3 offset;

    void OnMouseDown()
    {
        // Stops the looping "punch" prompt and keeps the grab point under the cursor.
        iTween.Stop(gameObject, "punch");
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (notDone)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = curPosition;
        }
    }
}
