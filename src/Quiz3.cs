/*
 * Runs the reverse four-choice quiz over the "name" nodes of xml/<topic id>.<subtopic id>. The
 * prompt is the current node's picture with its TiengViet text, and the options are TiengAnh
 * texts. StartGame sets id to 1 and Hp to 3 and calls LoadDataXML. LoadDataXML reparses the
 * document, schedules the delayed SetQuiz and ShowQuiz, and calls ProcessData at once to build a
 * one-item quizList and update the prompt and bar. ClickAnswer advances id on a right answer and
 * takes a heart on a wrong one. It writes the score to Global when the questions or hearts run
 * out.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(AudioSource))]
public class Quiz3 : MonoBehaviour
{
	public int id=0;
	private XmlDocument xmlDoc = new XmlDocument();

	public GameObject image,label_vie;
	public GameObject quizComplete;
	public AudioClip correct;
	public AudioClip wrong;
	public AudioClip finish;

	string tenFile;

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
	/// Cleared on a right answer or at game over so that further clicks do nothing until ShowQuiz
	/// sets it again for the reloaded question.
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

		// Shows id over count - 1, the number of questions, because id runs from 1 to count - 1.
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
		// The delay lets the ProcessData call that follows rebuild quizList before SetQuiz reads
		// it.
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
			
			// The current node and the nodes at id + 1, + 2 and + 3 modulo the count are
			// collected, so 6 nodes with id 4 also take 5, 0 and 1. Any missing id makes the
			// indexing below throw.
			if (nodo.Attributes ["id"].Value == id.ToString ()) {
				words1.Add (nodo.Attributes ["id"].Value);
				words1.Add (nodo.Attributes ["TiengAnh"].Value);
				words1.Add (nodo.Attributes ["TiengViet"].Value);
				words1.Add (nodo.Attributes ["TenFile"].Value);
			}
			
			if (nodo.Attributes ["id"].Value == ((id + 1) % nodes.Count).ToString ()) {
				words2.Add (nodo.Attributes ["TiengAnh"].Value);
				words2.Add (nodo.Attributes ["TenFile"].Value);
			}
			if (nodo.Attributes ["id"].Value == ((id + 2) % nodes.Count).ToString ()) {
				words3.Add (nodo.Attributes ["TiengAnh"].Value);
				words3.Add (nodo.Attributes ["TenFile"].Value);
			}
			if (nodo.Attributes ["id"].Value == ((id + 3) % nodes.Count).ToString ()) {
				words4.Add (nodo.Attributes ["TiengAnh"].Value);
				words4.Add (nodo.Attributes ["TenFile"].Value);
			}
		}
		var idchinh = words1 [0].ToString ();
		
		
		var EngEn = words1 [1].ToString ();
		
		List<int> indexRef = new List<int> ();
		Hashtable list = new Hashtable ();

		
		// Slot 0 is the right answer, the current node's TiengAnh, which is also the question
		// text, and slots 1 to 3 are the distractors' TiengAnh.
		list [0] = words1 [1];
		list [1] = words2 [0];
		list [2] = words3 [0];
		list [3] = words4 [0];

		for (var i = 0; i < 4; i++) {
			indexRef.Add (i);
		}
		indexRef.Shuffle ();
		
		// correct records where slot 0 landed, so indexRef 3,1,0,2 gives correct 2, the third
		// button.
		for (var i = 0; i < 4; i++) {
			
			if (indexRef [i] == 0) {
				quizData.correct = i;
			}
		}
		
		quizData.answer1 = "" + list [indexRef [0]];
		quizData.answer2 = "" + list [indexRef [1]];
		quizData.answer3 = "" + list [indexRef [2]];
		quizData.answer4 = "" + list [indexRef [3]];
		quizData.question = EngEn + "";

		
		// The prompt uses only the current node: its TenFile picture and its TiengViet text in
		// label_vie.
		this.tenFile = words1 [3].ToString ();
		
		this.label_vie.guiText.text = words1 [2].ToString ();
		this.image.guiTexture.texture = (Texture2D)Resources.Load (Global._topicId + "/" + Global._topicId + "." + Global._subTopicId + "/200/" + tenFile, typeof(Texture2D));
		
		
		quizData.id = int.Parse (idchinh);
		this.quizList.Add (quizData);
		
		this.quizTotal = this.quizList.Count;
		this.count = nodes.Count;

		// Integer division: 7 nodes give a 30 px step, so the bar reaches 180 at the sixth
		// question.
		this.barUp += (180 / (count - 1));
		this.ProcessDisplay ();

	}
	
	
	
	private void InitGame ()
	{
	}

	private void ClearQuiz ()
	{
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
		// Only texts over 41 characters are cut, and they are cut to 40.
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
			// Reaching number - 1 ends the game. The score deducts lost hearts, so id 5 with Hp 3
			// scores 5 out of 5.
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
			// The game ends at Hp 1 instead of showing the empty heart, crediting only the
			// questions before the current one.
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
	/// Runs callback after waiting dtime seconds, and must be started through StartCoroutine.
	/// </summary>
	public IEnumerator DelayActoin (float dtime, Action callback)
	{
		yield return new WaitForSeconds (dtime);
		callback ();
	}

	
}
