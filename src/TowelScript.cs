using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Towel tool of Treatment4, dragged by the DragScript beside it: each entry into WaterTreat4 takes
/// 0.1 from the water's alpha and fills the progress bar; a pass after it is dry ends the treatment.
/// Release sends the towel back to its tray slot.
/// </summary>
public class TowelScript : MonoBehaviour
{
    public GameObject progressBar;
    public GameObject objToNotify;

    void OnMouseUp()
    {
        objToNotify.GetComponent<Treatment4Script>().gotoBasePosition();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "WaterTreat4")
        {
            SpriteRenderer water = other.GetComponent<SpriteRenderer>();
            // Float steps of 0.1 may leave a small positive alpha, so one more pass can be needed.
            if (water.color.a > 0f)
            {
                progressBar.GetComponent<Image>().fillAmount = 1f - (water.color.a - 0.1f);
                water.color = new Color(water.color.r, water.color.g, water.color.b, water.color.a - 0.1f);
            }
            else
            {
                GetComponent<DragScript>().notDone = false;
                objToNotify.GetComponent<Treatment4Script>().SwitchMode(Treatment4Script.Treatment4SubModes.AllDone);
            }
        }
    }
}
