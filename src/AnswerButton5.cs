using UnityEngine;

public class AnswerButton5 : MonoBehaviour
{
	public enum btn
	{
		answer1,
		answer2,
		answer3,
		answer4
	};

	public GameObject Quiz;
	public btn btns;
	
	/// <summary>
	/// Quiz must carry a Quiz5, otherwise GetComponent returns null and the call throws. answer1 to
	/// answer4 map to slots 0 to 3.
	/// </summary>
	void OnMouseUp ()
	{
		switch (btns) {
		case btn.answer1:
			Quiz.GetComponent<Quiz5> ().OnClickAnswer1 ();
			break;
		case btn.answer2:
			Quiz.GetComponent<Quiz5> ().OnClickAnswer2 ();
			break;
		case btn.answer3:
			Quiz.GetComponent<Quiz5> ().OnClickAnswer3 ();
			break;
		case btn.answer4:
			Quiz.GetComponent<Quiz5> ().OnClickAnswer4 ();
			break;
		}
	}
}
