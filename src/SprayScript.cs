using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spray tool, dragged by the DragScript beside it: each entry into DropsTreat1 adds 0.1 to the
/// drops' alpha and sets the progress bar to it; a pass after they are full moves Treatment1 on to
/// the cotton, which wipes them off.
/// </summary>
public class SprayScript : MonoBehaviour
{
    public GameObject progressBar;
    public GameObject objToNotify;

    void OnTriggerEnter2D(Collider2D other)
    {
        // Matches by object name, as the cotton does.
        if (other.name == "DropsTreat1")
        {
            SpriteRenderer drops = other.GetComponent<SpriteRenderer>();
            if (drops.color.a < 1)
            {
                progressBar.GetComponent<Image>().fillAmount = drops.color.a + 0.1f;
                drops.color = new Color(drops.color.r, drops.color.g, drops.color.b, drops.color.a + 0.1f);
            }
            else
            {
                GetComponent<DragScript>().notDone = false;
                objToNotify.GetComponent<Treatment1Script>().SwitchMode(Treatment1Script.Treatment1SubModes.CottonMode);
            }
        }
    }
}
