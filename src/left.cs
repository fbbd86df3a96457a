/*
 * Handles a click on a left tile of the Quiz4 matching round. It toggles this tile's selection,
 * or, if a right tile is chosen, tests the pair.
 */
using UnityEngine;
using System;

public class left : MonoBehaviour {

	int id;
	
	public GameObject quiz4;
	
	void OnMouseUp () {
		if (Quiz4.selectedRight == -1) {                                                        
			if(Quiz4.selectedLeft != id){
				transform.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.25f);
				if(Quiz4.selectedLeft != -1) { 
					// Only one left tile stays highlighted, so the earlier one gets its 0.5 tint
					// back.
					transform.parent.GetChild(Quiz4.selectedLeft).GetChild(0).guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);	
				} 
				Quiz4.selectedLeft = id;
			}else if(Quiz4.selectedLeft == id){
				Quiz4.selectedLeft = -1;
				transform.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.5f);
			}	                  
		} else {
			// Searching answer finds the left slot whose pair sits on the chosen right tile.
			int noButton = Array.IndexOf(Quiz4.answer, Quiz4.selectedRight);
			// Right tiles are children of the grandparent's second child, in slot order.
			Transform right = transform.parent.parent.GetChild(1).GetChild(Quiz4.selectedRight);

			if (id == noButton) {

				right.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.5f);

				Quiz4.count--;
				Quiz4.id++;
				quiz4.GetComponent<Quiz4>().SendMessage("CheckAnswerTrue");
				
				this.gameObject.SetActive(false);
				right.gameObject.SetActive(false);
				Quiz4.noLeft--;
				if (Quiz4.noLeft == 0) {
					Debug.Log("WIN");
					quiz4.GetComponent<Quiz4>().SendMessage("QuizComplete");
				}
		
				Quiz4.selectedLeft = -1;
				Quiz4.selectedRight = -1;
		
			} else {
				Debug.Log("stew peed");
				// A mismatch leaves the selections as they were.
				quiz4.GetComponent<Quiz4>().SendMessage("CheckAnswerFalse");
			}
		}

	}

	void Start () {
		quiz4 = GameObject.FindGameObjectWithTag("Quiz4");
		// The slot number is the fifth character of this object's name read as a digit.
		id = name[4] - '0';
	}

	void Update () {
	}
}
