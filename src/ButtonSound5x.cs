/*
 * On click, stops current audio and replays the Quiz5x word clip.
 */
using UnityEngine;

public class ButtonSound5x : MonoBehaviour {
	
	public GameObject Quiz;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnMouseUp () {
		audio.Stop();
		audio.PlayOneShot( Quiz.GetComponent<Quiz5x>().sound );
		
	}
}
