/*
 * Runs a four-choice picture quiz over the "name" nodes of xml/<topic id>.<subtopic id>, asking
 * ids from 1 upward. StartGame resets id to 1 and Hp to 3, then calls LoadDataXML. LoadDataXML
 * reparses the document, schedules the delayed SetQuiz and ShowQuiz, and calls ProcessData at once
 * to build the current QuizData and load the four option pictures. Answer buttons reach
 * ClickAnswer through OnClickAnswer1 to 4. A right answer reloads after 0.25 s, and a wrong one
 * costs a heart. Either the last question or the last heart writes the score to Global and sends
 * SetComplete to the QuizComplete object.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(AudioSource))]
public class Quiz2 : MonoBehaviour
{
	public int id=0;
	private XmlDocument xmlDoc = new XmlDocument();

	public GameObject image1,image2,image3,image4;
	public GameObject quizComplete;
	public AudioClip correct;
	public AudioClip wrong;
	public AudioClip finish;

	string tenFile1, tenFile2, tenFile3, tenFile4;

	private int number;

	private List<UnityEngine.Object> listAns = new List<UnityEngine.Object> ();

	public GameObject question;
	public GameObject[] answers;
	public GameObject[] answersPic;


	private List<QuizData> quizList;
	private int quizTotal;
	private int quizIndex;
	[HideInInspector]
	public int quizLength;
	/// <summary>
	/// Gate for ClickAnswer: it is cleared on a right answer or at game over so that extra clicks
	/// are ignored, and ShowQuiz sets it again when the next question is drawn.
	/// </summary>
	private bool quizOn = true;

	public GameObject processBar;
	public GameObject processNumber;

	public GameObject heart;
	public Texture2D[] heartIcon;
	public int Hp;
	public int count;
	private float barUp;

	private void ProcessDisplay ()
	{
		var r = this.processBar.guiTexture.pixelInset;
		r.width = this.barUp;
		this.processBar.guiTexture.pixelInset = r;

		// Hp 0 to 3 picks the matching heart icon, and any other value leaves the texture
		// unchanged.
		switch (Hp) {
		case 0:
			heart.guiTexture.texture = heartIcon [0];
			break;
		case 1:
			heart.guiTexture.texture = heartIcon [1];
			break;
		case 2:
			heart.guiTexture.texture = heartIcon [2];
			break;
		case 3:
			heart.guiTexture.texture = heartIcon [3];
			break;
		}

		// Questions run from id 1 to count - 1, so with 10 nodes the third question reads 3/9.
		this.processNumber.guiText.text = id + "/" + (count - 1);
	}

	private void SetProcess ()
	{
		this.barUp = 0;

		id = 1;
		Hp = 3;
	}

	private void StartGame ()
	{
		quizComplete = GameObject.FindGameObjectWithTag ("QuizComplete");

		this.SetProcess ();
		this.LoadDataXML ();
	}
	
	private void DrawQuiz ()
	{
		// The 0.1 s delay lets the ProcessData call that follows in LoadDataXML rebuild quizList
		// before SetQuiz reads it.
		this.StartCoroutine (DelayActoin (0.1f, () => {
			this.SetQuiz ();
			this.ShowQuiz ();
		}));
	}

	void Update ()
	{
	}

	private void LoadDataXML ()
	{	
		TextAsset asset = Resources.Load ("xml/" + Global._topicId + "." + Global._subTopicId, typeof(TextAsset)) as TextAsset;
		xmlDoc.LoadXml (asset.text);
		XmlNodeList nodes = xmlDoc.GetElementsByTagName ("name");
		number = nodes.Count;
		this.DrawQuiz ();
		this.ProcessData (nodes);
		Debug.Log (Global._topicId + "." + Global._subTopicId);	

	}
	
	private void ProcessData (XmlNodeList nodes)
	{
		this.quizList = new List<QuizData> ();

		List<string> words1 = new List<string> ();
		List<string> words2 = new List<string> ();
		List<string> words3 = new List<string> ();
		List<string> words4 = new List<string> ();

		QuizData quizData = new QuizData ();

		foreach (XmlNode nodo in nodes) {
			
			// The node whose id attribute equals id gives the right answer. The nodes with id + 1,
			// + 2 and + 3, taken modulo the node count, give the distractors, so 10 nodes with id
			// 8 use 9, 0 and 1. All four ids must match a node, or indexing the empty list below
			// throws.
			if (nodo.Attributes ["id"].Value == id.ToString ()) {
				words1.Add (nodo.Attributes ["id"].Value);
				words1.Add (nodo.Attributes ["TiengAnh"].Value);
				words1.Add (nodo.Attributes ["TiengViet"].Value);
				words1.Add (nodo.Attributes ["TenFile"].Value);
			}
			if (nodo.Attributes ["id"].Value == ((id + 1) % nodes.Count).ToString ()) {
				words2.Add (nodo.Attributes ["TiengViet"].Value);
				words2.Add (nodo.Attributes ["TenFile"].Value);
			}
			if (nodo.Attributes ["id"].Value == ((id + 2) % nodes.Count).ToString ()) {
				words3.Add (nodo.Attributes ["TiengViet"].Value);
				words3.Add (nodo.Attributes ["TenFile"].Value);
			}
			if (nodo.Attributes ["id"].Value == ((id + 3) % nodes.Count).ToString ()) {
				words4.Add (nodo.Attributes ["TiengViet"].Value);
				words4.Add (nodo.Attributes ["TenFile"].Value);
			}
		}
		var idchinh = words1 [0].ToString ();
		
		
		var EngEn = words1 [1].ToString ();
		
		List<int> indexRef = new List<int> ();
		Hashtable list = new Hashtable ();
		Hashtable listFile = new Hashtable ();
		
		
		// Slot 0 always holds the right answer's TiengViet text. listFile keeps each slot's
		// TenFile in the same order, so every picture stays paired with its text.
		list [0] = words1 [2];
		list [1] = words2 [0];
		list [2] = words3 [0];
		list [3] = words4 [0];
		
		
		listFile [0] = words1 [3];
		listFile [1] = words2 [1];
		listFile [2] = words3 [1];
		listFile [3] = words4 [1];
		
		for (var i = 0; i < 4; i++) {
			indexRef.Add (i);
		}
		indexRef.Shuffle ();
		// correct is the position whose shuffled index is 0, so indexRef 2,0,3,1 gives correct 1,
		// the second button.
		for (var i = 0; i < 4; i++) {
			if (indexRef [i] == 0) {
				quizData.correct = i;
			}
		}
		
		quizData.answer1 = "" + list [indexRef [0]];
		this.tenFile1 = "" + listFile [indexRef [0]];
		this.image1.guiTexture.texture = (Texture2D)Resources.Load (Global._topicId + "/" + Global._topicId + "." + Global._subTopicId + "/200/" + this.tenFile1, typeof(Texture2D));

		quizData.answer2 = "" + list [indexRef [1]];
		this.tenFile2 = "" + listFile [indexRef [1]];
		this.image2.guiTexture.texture = (Texture2D)Resources.Load (Global._topicId + "/" + Global._topicId + "." + Global._subTopicId + "/200/" + this.tenFile2, typeof(Texture2D));

		quizData.answer3 = "" + list [indexRef [2]];
		this.tenFile3 = "" + listFile [indexRef [2]];
		this.image3.guiTexture.texture = (Texture2D)Resources.Load (Global._topicId + "/" + Global._topicId + "." + Global._subTopicId + "/200/" + this.tenFile3, typeof(Texture2D));

		quizData.answer4 = "" + list [indexRef [3]];
		this.tenFile4 = "" + listFile [indexRef [3]];
		this.image4.guiTexture.texture = (Texture2D)Resources.Load (Global._topicId + "/" + Global._topicId + "." + Global._subTopicId + "/200/" + this.tenFile4, typeof(Texture2D));

		quizData.question = EngEn + "";

		
		quizData.id = int.Parse (idchinh);
		// quizList is rebuilt with this single entry on every load, so quizTotal is 1 and SetQuiz
		// picks index 0.
		this.quizList.Add (quizData);
		
		this.quizTotal = this.quizList.Count;
		this.count = nodes.Count;

		// Integer step of 180 / (count - 1) per load. With 10 nodes it is 20 px, so the bar
		// reaches 180 on the ninth question.
		this.barUp += (180 / (count - 1));
		this.ProcessDisplay ();

	}
	



	private void TypeQuiz ()
	{
		this.question.guiText.text =
			this.quizList [this.quizIndex].question.Substring (0, this.quizLength);
	}

	private void ShowQuiz ()
	{
		
		this.quizOn = true;
		this.quizLength = 0;
	}

	private string QuizMakeString (string str)
	{
		// Text longer than 41 characters is cut to its first 40, and a text of exactly 41
		// characters is kept whole.
		return str.Length > 41 ? str.Substring (0, 40) : str;
	}

	private void SetQuiz ()
	{
		this.quizIndex =
			UnityEngine.Random.Range (0, this.quizTotal) %
				this.quizTotal;
		
		var data = this.quizList [this.quizIndex];

		this.answers [0].guiText.text = this.QuizMakeString (data.answer1);
		this.answers [1].guiText.text = this.QuizMakeString (data.answer2);
		this.answers [2].guiText.text = this.QuizMakeString (data.answer3);
		this.answers [3].guiText.text = this.QuizMakeString (data.answer4);
		
		this.question.guiText.text = data.question;
	}

	private void ClickAnswer (int no)
	{
		if (!this.quizOn) {
			return;
		}


		var data = this.quizList [this.quizIndex];

		if (data.correct == no) {
			Debug.Log ("True");
			this.audio.Stop ();
			this.audio.PlayOneShot (this.correct);
			this.quizOn = false;
			// id stops at number - 1, so a right answer there ends the game. The score subtracts
			// lost hearts, so id 9 with Hp 2 gives 8.
			if (id < number - 1) {
				id++;
				this.StartCoroutine (DelayActoin (0.25f, () => {
					this.LoadDataXML ();
					
				}));
			} else {

				Global._totalQuiz = count - 1;
				Global._correct = id - (3 - Hp);
				quizComplete.GetComponent<QuizComplete> ().SendMessage ("SetComplete");
				this.audio.Stop ();
				this.audio.PlayOneShot (finish);
				Global._screenId = 11;
			}
		} else {
			Debug.Log ("False");
			this.audio.Stop ();
			this.audio.PlayOneShot (this.wrong);
			// A wrong answer at Hp 1 ends the game instead of taking the last heart, and credits
			// the id - 1 questions already passed.
			if (Hp > 1) {
				Hp--;
				this.ProcessDisplay ();
			} else {
				this.quizOn = false;
				Global._totalQuiz = count - 1;
				
				Global._correct = id - 1;
				quizComplete.GetComponent<QuizComplete> ().SendMessage ("SetComplete");
				Global._screenId = 11;
			}
		}
	}
	
	public void OnClickAnswer1 ()
	{
		this.ClickAnswer (0);
	}
	
	public void OnClickAnswer2 ()
	{
		this.ClickAnswer (1);
	}
	
	public void OnClickAnswer3 ()
	{
		this.ClickAnswer (2);
	}
	
	public void OnClickAnswer4 ()
	{
		this.ClickAnswer (3);
	}

	/// <summary>
	/// Waits dtime seconds, then runs callback. It only runs when started through StartCoroutine.
	/// </summary>
	public IEnumerator DelayActoin (float dtime, Action callback)
	{
		yield return new WaitForSeconds (dtime);
		callback ();
	}

	
}
