/*
 * Checks a click on one Quiz5x answer slot; a right pick decrements count and increments id, and a
 * wrong pick sends CheckAnswerFalse.
 */
using UnityEngine;

public class AnswerButton5x : MonoBehaviour {
	
	public Quiz5x quiz5;
	GameObject Quiz5xx;
	int id;

	void Start () {
		Quiz5xx = GameObject.FindGameObjectWithTag("Quiz5");
		id = transform.parent.name[6] - '0';
	}

	void OnMouseUp () {
		if (id == Quiz5x.correct) {
			Quiz5x.count--;
			// When no words remain, the quiz completes instead of loading another question.
			if (Quiz5x.count == 0) {
				Quiz5x.id++;
				Quiz5xx.GetComponent<Quiz5x>().SendMessage("QuizComplete");
			} else {
				Quiz5x.id++;
				Quiz5xx.GetComponent<Quiz5x>().SendMessage("CheckAnswerTrue");
				quiz5.LoadQuiz();
			}
			
		} else {
			Quiz5xx.GetComponent<Quiz5x>().SendMessage("CheckAnswerFalse");
		}
	}
	
}
