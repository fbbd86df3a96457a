/*
 * OK button for Quiz7. It compares the typed word with the uppercased answer and plays a sound. It
 * then moves to the next question, ends the quiz, or takes one heart. Ending passes the question
 * count and index through Global to QuizComplete and sets Global._screenId to 11.
 */
using UnityEngine;
using System;
using System.Collections;

public class ok7 : MonoBehaviour {
		public GameObject Quiz;
		public GameObject quizComplete;
		public AudioClip correct;
		public AudioClip wrong;
		public AudioClip finish;
	// Use this for initialization
	void Start () {
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
			
	}
	void OnMouseUp(){
	    if (word.text == Quiz7.answer.ToUpper())
      {
				Debug.Log("WIN");
				audio.Stop();
				audio.PlayOneShot(correct);
				
          // With 10 questions the last is index 9; on it index becomes 10, so _correct records all
          // ten.
          if (this.Quiz.GetComponent<Quiz7>().index < this.Quiz.GetComponent<Quiz7>().count- 1)
            {
					this.Quiz.GetComponent<Quiz7>().index++;
					// The next question loads 0.25 s later, after the correct sound has started.
					StartCoroutine(DelayActoin (0.25f, () =>
						{
						this.Quiz.GetComponent<Quiz7>().SendMessage("LoadDataXML");
						}
					));
					
					}
        else
        {
					this.Quiz.GetComponent<Quiz7>().index++;
					Global._totalQuiz = this.Quiz.GetComponent<Quiz7>().count;
					Global._correct = this.Quiz.GetComponent<Quiz7>().index;
					this.quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
					audio.Stop();
					audio.PlayOneShot(finish,0.25f);
					Global._screenId = 11;
       }
    }
    else
    {
				Debug.Log("LOSE");
				audio.Stop();
				audio.PlayOneShot(wrong,0.5f);
				// Hp starts at 3, so the third wrong answer ends the quiz with _correct set to the
				// questions already solved. ProcessDisplay also clears the typed word.
				if(this.Quiz.GetComponent<Quiz7>().Hp>1){
					this.Quiz.GetComponent<Quiz7>().Hp--;
					this.Quiz.GetComponent<Quiz7>().SendMessage("ProcessDisplay");
				}else{
					Global._totalQuiz = this.Quiz.GetComponent<Quiz7>().count;
					Global._correct = this.Quiz.GetComponent<Quiz7>().index;
					this.quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
					Global._screenId = 11;
				}
		}
	}
	public System.Collections.IEnumerator DelayActoin(float dtime, System.Action callback)
	{
			yield return new WaitForSeconds (dtime);
			callback ();
	}
}
