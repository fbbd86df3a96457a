/*
 * Replays the clip held in Quiz5.sound on click, after stopping current audio.
 */
using UnityEngine;

public class ButtonSound5 : MonoBehaviour {

	public GameObject Quiz;

	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseUp () {
		audio.Stop();
		audio.PlayOneShot( Quiz.GetComponent<Quiz5>().sound );

	}
}
