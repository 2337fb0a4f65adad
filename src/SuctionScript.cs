using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Suction tip: shrinks each listed target while it stays on it, then hides it and counts it as
/// done; when all are gone the drag ends and Treatment1 moves on to the spray.
/// </summary>
public class SuctionScript : MonoBehaviour
{
    public GameObject objToNotify;

    public List<GameObject> targets;
    public int targetsDone = 0;
    public GameObject immediateParent;

    private void OnTriggerStay2D(Collider2D other)
    {
        if (targets.Contains(other.gameObject))
        {
            // Shrinks by 0.01 per physics step, as the pimple popper does.
            if (other.gameObject.transform.localScale.x > 0.3)
            {
                other.gameObject.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
            }
            else
            {
                other.gameObject.transform.localScale = Vector3.zero;
                // Once inactive the target raises no more triggers, so it is counted once.
                other.gameObject.SetActive(false);
                targetsDone++;

                if (targetsDone >= targets.Count)
                {
                    immediateParent.GetComponent<DragScript>().notDone = false;
                    objToNotify.GetComponent<Treatment1Script>().SwitchMode(Treatment1Script.Treatment1SubModes.Spraymode);
                }
            }
        }
    }
}
