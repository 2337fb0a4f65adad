/*
 * Lets the player drag a cotton object with the mouse to wipe sprites it touches by lowering their
 * alpha. A press records the grab offset and starts the object's audio, a drag moves the object,
 * and a release stops the audio. Each time the cotton enters the drops sprite, that sprite fades
 * and the progress bar advances. Once the drops have faded out, cottonDone notifies a
 * Treatment1Script and plays a punch-scale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CottonScript : MonoBehaviour {
    public GameObject progressBar;
    public SpriteRenderer waterDrops;
    public ParticleSystem showerPartics;

    public GameObject objToNotify;

    Vector3 pos;
    private Vector3 screenPoint;
    private Vector3 offset;
    private float _lockedYPosition;
    public GameObject nextButton;
    void Start () {
        Debug.Log("GOOOOOOOOOOOOOOOOOOOO");
        pos = new Vector3(-71f,-275f,0f);
    }

    // Update is called once per frame
    void Update () {


    }
    /// <summary>
    /// The object's screen depth is stored so the drag can convert mouse coordinates back at the
    /// same depth. The offset keeps the grabbed point under the cursor instead of snapping the
    /// object's centre to it.
    /// </summary>
    void OnMouseDown(){

        PlayGameObjectSound();
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag(){


        // Cancels any punch-scale tween still running from cottonDone so it does not fight the
        // drag.
        iTween.Stop(gameObject,"punch");

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
    }


    void OnMouseUp () {
        StopGameObjectSound(); 
    }

    public void updateProgress(){


    }

    /// <summary>
    /// Unity calls this once per entry into a trigger collider, so each pass of the cotton over a
    /// sprite counts as one wipe. Targets are matched by object name and need a SpriteRenderer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {

        if (other.name == "DropsTreat1") {

            SpriteRenderer otherRenderer = other.GetComponent<SpriteRenderer>();

            if(otherRenderer.color.a>0.1) {

                // Progress comes from the alpha left after this wipe. At alpha 1.0 the bar fills
                // to 0.1 and alpha becomes 0.9; at alpha 0.5 the bar goes to 0.6.
                progressBar.GetComponent<Image>().fillAmount = 1 - (otherRenderer.color.a-0.1f);

                Color tempColor = new Color(otherRenderer.color.r, otherRenderer.color.g, otherRenderer.color.b, otherRenderer.color.a - 0.1f);
                otherRenderer.color = tempColor;
            } else {

                // Once alpha is at or below 0.1, the next pass snaps it to zero and starts the
                // finish coroutine.
                Color tempColor = new Color(otherRenderer.color.r,otherRenderer.color.g,otherRenderer.color.b,0);
                otherRenderer.color = tempColor;

                StartCoroutine("cottonDone");

            }
        }

        if (other.name == "Nose-redness") {

            SpriteRenderer otherRenderer = other.GetComponent<SpriteRenderer>();

            if(otherRenderer.color.a>0.1) {
               
                // Nose redness fades ten times slower, 0.01 per pass, and neither moves the
                // progress bar nor ends the step.
                Color tempColor = new Color(otherRenderer.color.r, otherRenderer.color.g, otherRenderer.color.b, otherRenderer.color.a - 0.01f);
                otherRenderer.color = tempColor;
            } else {

                Color tempColor = new Color(otherRenderer.color.r,otherRenderer.color.g,otherRenderer.color.b,0);
                otherRenderer.color = tempColor;

            }
        }      

        if (other.name == "Redness") {

            SpriteRenderer otherRenderer = other.GetComponent<SpriteRenderer>();

            if(otherRenderer.color.a>0.1) {

                Color tempColor = new Color(otherRenderer.color.r, otherRenderer.color.g, otherRenderer.color.b, otherRenderer.color.a - 0.01f);
                otherRenderer.color = tempColor;
            } else {

                Color tempColor = new Color(otherRenderer.color.r,otherRenderer.color.g,otherRenderer.color.b,0);
                otherRenderer.color = tempColor;

            }
        }      

    }

    /// <summary>
    /// Tells the Treatment1Script on objToNotify to switch to AllDone, then punches the scale over
    /// half a second.
    /// </summary>
    IEnumerator cottonDone(){
        StopGameObjectSound();
        objToNotify.GetComponent<Treatment1Script>().SwitchMode(Treatment1Script.Treatment1SubModes.AllDone);
        iTween.PunchScale(gameObject,iTween.Hash("amount",new Vector3(-0.9f,-0.5f,0),"easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.none,"time",0.5f));
        yield return new WaitForSeconds(.5f);

    }

    /// <summary>
    /// The clip starts only when it is not already playing, so repeated presses don't restart it.
    /// Objects without an AudioSource stay silent.
    /// </summary>
    void PlayGameObjectSound(){
        if (GetComponent<AudioSource>()!=null){
            if (!GetComponent<AudioSource>().isPlaying){
                GetComponent<AudioSource>().Play();
            } 
        }
    }

    void StopGameObjectSound(){
        if (GetComponent<AudioSource>()!=null){
            if (GetComponent<AudioSource>().isPlaying){
                GetComponent<AudioSource>().Stop();
            } 
        }
    }

    public void nextButtonCallBack(){

    }

}
