/*
 * Checks a click on one Quiz3x answer slot against the shared static counters, then advances the
 * quiz, finishes it, or reports a wrong pick.
 */
using UnityEngine;

public class AnswerButton3x : MonoBehaviour {

	public Quiz3x quiz5;
	GameObject Quiz3xx;
	int id;

	void Start () {
		Quiz3xx = GameObject.FindGameObjectWithTag("Quiz3");
		// The slot number is the seventh character of the parent's name read as a digit, compared
		// below with Quiz3x.correct.
		id = transform.parent.name[6] - '0';
	}

	void OnMouseUp () {
		if (id == Quiz3x.correct) {
			Quiz3x.count--;
			if (Quiz3x.count == 0) {
				Quiz3x.id++;
				Quiz3xx.GetComponent<Quiz3x>().SendMessage("QuizComplete");
			} else {
				Quiz3x.id++;
				Quiz3xx.GetComponent<Quiz3x>().SendMessage("CheckAnswerTrue");
				quiz5.LoadQuiz();
			}

		} else {
			Quiz3xx.GetComponent<Quiz3x>().SendMessage("CheckAnswerFalse");
		}
	}

}
