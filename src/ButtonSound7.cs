/*
 * On click, stops any playing audio and replays the Quiz7 clip.
 */
using UnityEngine;

public class ButtonSound7 : MonoBehaviour {

	public GameObject Quiz;

	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseUp () {
		audio.Stop();
		audio.PlayOneShot( Quiz.GetComponent<Quiz7>().sound );

	}
}
