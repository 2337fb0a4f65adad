/*
 * Shows a bandage picker when this object is clicked while the Treatment3Script on parenToNotify
 * is in its Bandages sub-mode. It sets the sprite of every base bandage to the one the player
 * picks. It hides the picker again when told all bandages are done. Opening shrinks the bandages
 * to half scale and the main panel to zero, waits one second, then grows the bandage panel to full
 * size; hiding swaps the two panels back. The AudioSource on this object plays once a bandage is
 * chosen and stops on hide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BandageSelectScript : MonoBehaviour {
    public GameObject mainPanel;
    public RectTransform bandagePanel;

    public List<GameObject> baseBandages;

    /// <summary>
    /// Must carry a Treatment3Script, because both entry points read its currMode; without it the
    /// lookup returns null and reading currMode throws.
    /// </summary>
    public GameObject parenToNotify;
    
    public GameObject nextBtn;
    // Use this for initialization
    void Start () {

	}

    // Update is called once per frame
    void Update () {

	}

    void OnMouseDown()
    {
        if (parenToNotify.GetComponent<Treatment3Script>().currMode == Treatment3Script.Treatment3SubModes.Bandages)
            StartCoroutine("ShowBandageScroll");
    }

    IEnumerator ShowBandageScroll()
    { 
        foreach (GameObject go in baseBandages)
            iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(.5f,.5f,1), "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.none, "time", 1));
        // Stops any punch tween still running on this object before the panels swap.
        iTween.Stop(gameObject, "punch");
		iTween.ScaleTo(mainPanel, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.none, "time", 1));
        // The one-second wait matches the tween time, so the bandage panel only grows once the
        // main panel has fully shrunk.
        yield return new WaitForSeconds(1f);
		iTween.ScaleTo(bandagePanel.gameObject, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.none, "time", 1));

    }

    /// <summary>
    /// The id becomes part of a resource path, e.g. id 3 loads "GamePlay/Treatment3/3", and every
    /// base bandage gets that same sprite; if nothing is found at that path the cast gives null.
    /// </summary>
    public void OnBandageSelected(int id)
    {
		PlayGameObjectSound ();
        nextBtn.SetActive(true);
        foreach (GameObject go in baseBandages)
            go.GetComponent<SpriteRenderer>().sprite = Resources.Load("GamePlay/Treatment3/" + id.ToString(), typeof(Sprite)) as Sprite;
    }

    public void BandagesAllDone()
    {
        if (parenToNotify.GetComponent<Treatment3Script>().currMode == Treatment3Script.Treatment3SubModes.Bandages)
            StartCoroutine("HideBandagesScroll");
    }
    IEnumerator HideBandagesScroll()
    {   
		// The sound started by the first selection keeps playing until this point.
		StopGameObjectSound ();
        iTween.ScaleTo(mainPanel, iTween.Hash("scale", Vector3.one, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.none, "time", 1));
        iTween.ScaleTo(bandagePanel.gameObject, iTween.Hash("scale", Vector3.zero, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.none, "time", 1));
        yield return new WaitForSeconds(1f);

		yield return null;
    }

	/// <summary>
	/// Looks the AudioSource up on each call and does nothing if there is none or it is already
	/// playing, so repeated selections do not restart the clip.
	/// </summary>
	private void PlayGameObjectSound() {
		if (GetComponent<AudioSource>() != null  && !GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play ();
				}
	}

	private void StopGameObjectSound() { 
		if (GetComponent<AudioSource>() != null && GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop ();
		}}
}
