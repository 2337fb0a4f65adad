/*
 * Shrinks the pimples touched by this object's 2D trigger. Once every pimple in the list is
 * cleared, it clears notDone on the parent's DragScript and moves a Treatment2Script to Cream
 * mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LazerScript : MonoBehaviour {

	public GameObject objToNotify;
	public List<GameObject> pimples;
	public int pimplesDone;
	public GameObject immediateParent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each physics step of contact shrinks a listed pimple by 0.01 per axis while its x scale is
	/// above 0.3, so one at scale 1 takes about 70 steps. After that it is zeroed, deactivated and
	/// counted; deactivation stops further trigger calls, so it is counted once. With an empty list
	/// nothing matches and AllDone never runs.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		if(pimples.Contains(other.gameObject)) {
			if(other.gameObject.transform.localScale.x>0.3) {

				PlayGameObjectSound();
				other.gameObject.transform.localScale-=new Vector3(0.01f,0.01f,0.01f);
			}
			else {
				StopGameObjectSound();
				other.gameObject.transform.localScale=Vector3.zero;
				other.gameObject.SetActive(false);
				pimplesDone++;
				if(pimplesDone>=pimples.Count) {
					StartCoroutine("AllDone");
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		StopGameObjectSound();
	}

	private void PlayGameObjectSound() {
		if(GetComponent<AudioSource>()!=null && !GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	private void StopGameObjectSound() {
		if(GetComponent<AudioSource>()!=null && GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop();
		}
	}

	IEnumerator AllDone() {
		StopGameObjectSound();
		immediateParent.GetComponent<DragScript>().notDone = false;
		objToNotify.GetComponent<Treatment2Script>().SwitchMode(Treatment2Script.Treatment2SubModes.Cream);
		yield return null;
	}
}
