/*
 * Runs a listening quiz that asks a subtopic's XML entries in id order, starting at 1. Each
 * LoadDataXML call builds one question from the entry whose id equals id, takes wrong choices from
 * the next three ids, shuffles the four, and plays the word's clip. DrawQuiz fills the labels a
 * moment later, and ClickAnswer moves on, ends the round, or costs one of three hearts.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System;

[RequireComponent (typeof (AudioSource))]
public class Quiz5 : MonoBehaviour {

	const int MAX_QUESTION_LENGTH = 41;

	public int id;
	public GameObject image, label_vie, quizComplete;
	public AudioClip correct, wrong, finish;
	public AudioClip sound;
	string tenFile;
	int number;
	public GameObject question;
	public GameObject[] answers,answersPic;

	List<QuizData> quizList;
	int quizTotal,quizIndex;
	[HideInInspector]
	public int quizLength;

	public GameObject processBar, processNumber, heart;
	public Texture2D[] heartIcon;
	public int Hp;
	public int count;
	float barUp = 0;
	XmlDocument xmlDoc = new XmlDocument();
	List<UnityEngine.Object> listAns = new List<UnityEngine.Object>();

	void ProcessDisplay(){

		Rect m_Rect = processBar.guiTexture.pixelInset;
		m_Rect.width = barUp;
		processBar.guiTexture.pixelInset = m_Rect;

		switch(Hp){
		case 0:
			heart.guiTexture.texture = heartIcon[0];
			break;
		case 1:
			heart.guiTexture.texture = heartIcon[1];
			break;
		case 2:
			heart.guiTexture.texture = heartIcon[2];
			break;
		case 3:
			heart.guiTexture.texture = heartIcon[3];
			break;
		}
		
		// The counter shows the question reached out of count-1; for example, 10 entries with id 4
		// shows 4/9.
		processNumber.guiText.text = id + "/" + (count-1);
	}

	void SetProcess(){
		barUp = 0;
		id = 1;
		Hp = 3;
	}

	void StartGame () {
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
		SetProcess ();
		LoadDataXML ();
	}

	void DrawQuiz () {
		// The 0.1 second delay lets ProcessData, which runs right after this call, fill quizList
		// before SetQuiz reads it.
		StartCoroutine (DelayActoin (0.1f, () => {
			SetQuiz();
			ShowQuiz();
		}));
		
	}
	
	void Update () {
	}
	
	void LoadDataXML () {
		TextAsset txtAsset = (TextAsset) Resources.Load ("xml/" + Global._topicId + "." + Global._subTopicId, typeof(TextAsset));
		xmlDoc.LoadXml(txtAsset.text);
		
		XmlNodeList nodes = xmlDoc.GetElementsByTagName ("name");
		// number limits how far ClickAnswer advances id.
		number = nodes.Count;
		DrawQuiz ();
		ProcessData (nodes);
		Debug.Log(Global._topicId + "." + Global._subTopicId);
	}

	bool quizOn = true;

	void ProcessData (XmlNodeList nodes) {
		quizList = new List<QuizData>();
		List<string> words1 = new List<string> ();
		List<string> words2 = new List<string> ();
		List<string> words3 = new List<string> ();
		List<string> words4 = new List<string> ();

		QuizData quizData = new QuizData();
		
		foreach(XmlNode node in nodes){
			// Node ids are compared as strings, so they must be written as plain integers that
			// match id.
			if(node.Attributes["id"].Value == id.ToString()){
				words1.Add(node.Attributes["id"].Value);
				words1.Add(node.Attributes["TiengAnh"].Value);
				words1.Add(node.Attributes["TiengViet"].Value);
				words1.Add(node.Attributes["TenFile"].Value);
			}
			// Wrong choices wrap around; for example, with 10 entries and id 8 they come from ids
			// 9, 0 and 1.
			if(node.Attributes["id"].Value == ((id+1)%nodes.Count).ToString()){
				words2.Add(node.Attributes["TiengAnh"].Value);
				words2.Add(node.Attributes["TenFile"].Value);
			}
			if(node.Attributes["id"].Value == ((id+2)%nodes.Count).ToString()){
				words3.Add(node.Attributes["TiengAnh"].Value);
				words3.Add(node.Attributes["TenFile"].Value);
			}
			if(node.Attributes["id"].Value == ((id+3)%nodes.Count).ToString()){
				words4.Add(node.Attributes["TiengAnh"].Value);
				words4.Add(node.Attributes["TenFile"].Value);
			}
		}

		// words1 is filled only by the node whose id matches, so the XML must hold a node for every
		// id that gets played.
		string qId = words1[0].ToString();
		string qQuestion = words1[1].ToString();
		List<int> numAnw = new List<int> ();
		Hashtable hashAnw = new Hashtable();

		// Key 0 holds the same TiengAnh text used as the question, and whichever slot key 0 lands
		// in after Shuffle becomes correct.
		hashAnw[0] = words1[1];
		hashAnw[1] = words2[0];
		hashAnw[2] = words3[0];
		hashAnw[3] = words4[0];

		for (int i = 0; i < 4; i++) {
			numAnw.Add(i);
		}
		numAnw.Shuffle();
		for (int j = 0; j < 4; j++) {
			if(numAnw[j] == 0) {
				quizData.correct = j;
			}
		}

		quizData.answer1 = string.Empty + hashAnw[numAnw[0]];
		quizData.answer2 = string.Empty + hashAnw[numAnw[1]];
		quizData.answer3 = string.Empty + hashAnw[numAnw[2]];
		quizData.answer4 = string.Empty + hashAnw[numAnw[3]];

		quizData.question = qQuestion + string.Empty;
		tenFile = words1[3].ToString();
		quizData.id = int.Parse(qId);

		quizList.Add(quizData);	
		
		// The clip path is built from the topic and subtopic ids plus the entry's TenFile name.
		sound = (AudioClip) Resources.Load (Global._topicId + "/"+ Global._topicId + "." + Global._subTopicId + "/audio/" + tenFile, typeof(AudioClip));
		audio.Stop();
		audio.PlayOneShot(sound);

		quizTotal = quizList.Count;
		count = nodes.Count;
		// This is integer division: with 10 entries each question adds 180/9 = 20 pixels, and with
		// 8 entries 180/7 adds 25.
		barUp += 180 / (count - 1);

		ProcessDisplay ();
	}

	void TypeQuiz () {
		question.guiText.text = quizList [quizIndex].question.Substring (0, quizLength);
	}
	
	void ShowQuiz () {
		quizOn = true;
		quizLength = 0;
	}
	
	string QuizMakeString (string str) {
		// Strings of up to 41 characters pass unchanged, and longer ones are cut to their first
		// 40.
		return str.Length > MAX_QUESTION_LENGTH ? str.Substring (0, MAX_QUESTION_LENGTH - 1) : str;
	}
	
	void SetQuiz () {
		// quizList holds one question per load, so this index is always 0.
		quizIndex = UnityEngine.Random.Range(0, quizTotal) % quizTotal;
		QuizData data = quizList [quizIndex];
		answers [0].guiText.text = QuizMakeString (data.answer1);
		answers [1].guiText.text = QuizMakeString (data.answer2);
		answers [2].guiText.text = QuizMakeString (data.answer3);
		answers [3].guiText.text = QuizMakeString (data.answer4);
		question.guiText.text = data.question;
	}
	
	void ClickAnswer (int no) {
		// After a right answer, quizOn blocks further clicks until ShowQuiz runs after the next
		// load.
		if (quizOn == false) {
			return;
		}
		
		QuizData data = quizList [quizIndex];
		if (data.correct == no) {
			Debug.Log("True");
			audio.Stop();
			audio.PlayOneShot(correct);
			quizOn = false;
			// For example, with 10 entries id stops at 9, and the final right answer ends the
			// round instead of advancing.
			if(id < number-1){
				id++;
				StartCoroutine (DelayActoin (0.25f, () => {
					LoadDataXML ();
				}));
			}else{
				Global._totalQuiz = count-1;
				// The score subtracts one for each heart lost; for example, id 9 with Hp 2 reports
				// 8.
				Global._correct = id - (3 - Hp);
				quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
				audio.Stop();
				audio.PlayOneShot(finish);
				Global._screenId = 11;
			}
		} else {
			Debug.Log("False");
			audio.Stop();
			audio.PlayOneShot(wrong);
			// The third miss ends the round while Hp is still 1, and the score then counts only
			// the questions before the current one.
			if(Hp > 1){
				Hp -= 1;
				ProcessDisplay();
			}else{
				quizOn = false;
				Global._totalQuiz = count-1;
				Global._correct = id -1;
				quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
				Global._screenId = 11;
			}
		}
	}

	
	public void OnClickAnswer1() {
		ClickAnswer(0);
	}
	
	public void OnClickAnswer2() {
		ClickAnswer(1);
	}
	
	public void OnClickAnswer3() {
		ClickAnswer(2);
	}
	
	public void OnClickAnswer4() {
		ClickAnswer(3);
	}

	/// <summary>
	/// Waits dtime seconds of scaled game time, then runs callback.
	/// </summary>
	public IEnumerator DelayActoin (float dtime, Action callback) {
		yield return new WaitForSeconds (dtime);
		callback();
	}
}
