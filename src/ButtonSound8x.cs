/*
 * Replays the Quiz8x word clip on click, cutting off any sound first.
 */
using UnityEngine;

public class ButtonSound8x : MonoBehaviour {

	public GameObject Quiz;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnMouseUp () {
		audio.Stop();
		audio.PlayOneShot( Quiz.GetComponent<Quiz8x>().sound );
		
	}
}
