/*
 * Checks a click on one Quiz8x answer slot against the shared static state, then loads the next
 * word, completes the quiz, or reports a miss.
 */
using UnityEngine;

public class AnswerButton8x : MonoBehaviour {

	public Quiz8x quiz8;
	GameObject Quiz8xx;
	int id;
	
	void Start () {
		Quiz8xx = GameObject.FindGameObjectWithTag("Quiz8");
		// The slot number is the seventh character of the parent's name read as a digit.
		id = transform.parent.name[6] - '0';
	}

	void OnMouseUp () {
		if (id == Quiz8x.correct) {
			Quiz8x.count--;
			if (Quiz8x.count == 0) {
				Quiz8x.id++;
				Quiz8xx.GetComponent<Quiz8x>().SendMessage("QuizComplete");
			} else {
				Quiz8x.id++;
				Quiz8xx.GetComponent<Quiz8x>().SendMessage("CheckAnswerTrue");
				quiz8.LoadQuiz();
			}
			
		} else {
			Quiz8xx.GetComponent<Quiz8x>().SendMessage("CheckAnswerFalse");
		}
	}
}
