/*
 * Checks a click on one Quiz2x answer slot against the shared static state, then loads the next
 * word, finishes the quiz, or reports a miss.
 */
using UnityEngine;

public class AnswerButton2x : MonoBehaviour {

	public Quiz2x quiz8;
	GameObject Quiz2xx;

	int id;

	void Start () {
		Quiz2xx = GameObject.FindGameObjectWithTag("Quiz2");
		// The slot number is the seventh character of the parent's name read as a digit, and it
		// must match the 0 to 3 range of Quiz2x.correct.
		id = transform.parent.name[6] - '0';
	}

	void OnMouseUp () {
		if (id == Quiz2x.correct) {
			Quiz2x.count--;
			if (Quiz2x.count == 0) {
				Quiz2x.id++;
				Quiz2xx.GetComponent<Quiz2x>().SendMessage("QuizComplete");
			} else {
				Quiz2x.id++;
				Quiz2xx.GetComponent<Quiz2x>().SendMessage("CheckAnswerTrue");
				quiz8.LoadQuiz();
			}

		} else {
			Quiz2xx.GetComponent<Quiz2x>().SendMessage("CheckAnswerFalse");
		}
	}

}
