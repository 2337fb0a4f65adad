using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweezer tip: plucks each listed target it touches; when all are plucked the drag ends and
/// Treatment3 moves on to the bandages.
/// </summary>
public class TweezerScript : MonoBehaviour
{
    public GameObject objToNotify;

    public List<GameObject> targets;
    public int targetsDone = 0;
    public GameObject immediateParent;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (targets.Contains(other.gameObject))
        {
            // A plucked target is hidden, so it raises no more triggers and is counted once.
            other.gameObject.SetActive(false);
            targetsDone++;

            if (targetsDone >= targets.Count)
            {
                immediateParent.GetComponent<DragScript>().notDone = false;
                objToNotify.GetComponent<Treatment3Script>().SwitchMode(Treatment3Script.Treatment3SubModes.Bandages);
            }
        }
    }
}
