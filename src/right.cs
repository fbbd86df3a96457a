/*
 * Handles a click on a right tile of the Quiz4 matching round, mirroring the left tile script with
 * the columns swapped.
 */
using UnityEngine;

public class right : MonoBehaviour {

	int id;

	public GameObject quiz4;
	
	void OnMouseUp () {
		if (Quiz4.selectedLeft == -1) {                                                        
			if(Quiz4.selectedRight != id){
				transform.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.25f);
				if(Quiz4.selectedRight != -1) { 
					transform.parent.GetChild(Quiz4.selectedRight).GetChild(0).guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);	
				} 
				Quiz4.selectedRight = id;
			}else if(Quiz4.selectedRight == id){
				Quiz4.selectedRight = -1;
				transform.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.5f);
			}	                  
		} else {
			// answer maps the chosen left slot directly to the right slot that holds its meaning.
			int noButton = Quiz4.answer[Quiz4.selectedLeft];
			// Left tiles are children of the grandparent's first child, in slot order.
			Transform left = transform.parent.parent.GetChild(0).GetChild(Quiz4.selectedLeft);

			if (id == noButton) {

				left.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.5f);
				
				Quiz4.count--;
				Quiz4.id++;
				quiz4.GetComponent<Quiz4>().SendMessage("CheckAnswerTrue");
				
				this.gameObject.SetActive(false);
				left.gameObject.SetActive(false);
				// When the last of the six pairs is hidden, Quiz4 ends the round.
				Quiz4.noLeft--;
				if (Quiz4.noLeft == 0) {
					Debug.Log("WIN");
					quiz4.GetComponent<Quiz4>().SendMessage("QuizComplete");
				}

				Quiz4.selectedLeft = -1;
				Quiz4.selectedRight = -1;

			} else {
				Debug.Log("stew peed");
				quiz4.GetComponent<Quiz4>().SendMessage("CheckAnswerFalse");
			}
		}

	}

	void Start () {
		quiz4 = GameObject.FindGameObjectWithTag("Quiz4");
		// The slot number is the sixth character of this object's name read as a digit.
		id = name[5] - '0';
	}

	void Update () {
	}
}
