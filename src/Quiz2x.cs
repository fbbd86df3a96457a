/*
 * Runs a picture quiz over one topic's word list. StartGame reads every child of the XML root into
 * parallel lists, and LoadQuiz shows a random word that has not been asked yet, with four picture
 * answers. The answer buttons read and change the static correct, count and id fields, then send
 * CheckAnswerTrue, CheckAnswerFalse or QuizComplete back here. Three hearts are kept in hp, and
 * losing all of them ends the quiz early.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class Quiz2x : MonoBehaviour {



	/// <summary>
	/// These are parallel lists indexed by word number, and unused holds the word numbers not yet
	/// asked.
	/// </summary>
	static List<string> hira, kanji, vn, path;
	static List<int> unused;

	public GameObject[] buttons;

	public AudioClip sound;

	public AudioClip correctSound;
	public AudioClip wrongSound;
	public AudioClip finishSound;

	public GameObject processBar;
	public GameObject processBg;
	public GameObject hpBar, processNumber, quizComplete, label_questionHira, label_questionKanji;

	public Texture2D[] hpTexture;

	float barUp;
	int hp;

	/// <summary>
	/// correct is the slot holding the answer, count is the number of words left, and id is the
	/// number of words answered right.
	/// </summary>
	public static int correct, count, id, countTotal;

	void StartGame () {
		id = 0;
		
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
		barUp = 0;

		unused = new List<int>();

		TextAsset txtAsset = Resources.Load ("xml/" + Global._topicId, typeof(TextAsset)) as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(txtAsset.text);

		XmlNodeList nodes = xmlDoc.DocumentElement.ChildNodes;
		hira = new List<string>();
		kanji = new List<string>();
		vn = new List<string>();
		path = new List<string>();
		int i = 0;
		foreach(XmlNode node in nodes){
			hira.Add(node.Attributes["hiragana"].Value);
			kanji.Add(node.Attributes["kanji"].Value);
			// A _language value of 0 selects the vie attribute, and any other value selects eng.
			if (Global._language == 0) {
				vn.Add(node.Attributes["vie"].Value);
			} else {
				vn.Add(node.Attributes["eng"].Value);
			}
			path.Add(node.Attributes["short"].Value);
			unused.Add(i++);
		}

		count = vn.Count;
		countTotal = vn.Count;

		LoadQuiz();

		Rect m_Rect = processBar.guiTexture.pixelInset;
		m_Rect.width = 0;
		processBar.guiTexture.pixelInset = m_Rect;
		processNumber.guiText.text = id + "" + "/" + countTotal;

		hp = 3;
		hpBar.guiTexture.texture = hpTexture[3];
	}
	
	/// <summary>
	/// Needs at least one entry in unused and at least four words in total, because three distinct
	/// distractors are drawn from the other words.
	/// </summary>
	public void LoadQuiz () {
		List<int> temp = new List<int>();
		for (int i = 0; i < vn.Count; i++) {
			temp.Add(i);
		}

		int wordId = unused[UnityEngine.Random.Range(0, unused.Count)];
		label_questionHira.guiText.text = hira[wordId];
		label_questionKanji.guiText.text = kanji[wordId];

		unused.Remove(wordId);
		temp.Remove(wordId);

		correct = UnityEngine.Random.Range(0, 4);
		for (int i = 0; i < 4; i++) {
			if (i == correct) {
				SetButton(i, wordId);
			} else {
				// Each distractor is removed from temp, so the four slots never show the same word
				// twice.
				int no = temp[UnityEngine.Random.Range(0, temp.Count)];
				temp.Remove(no);
				SetButton(i, no);
			}
		}
	}
	
	void SetButton (int buttonId, int wordId) {
		// Child 1 of each button shows the picture and child 2 shows the meaning text.
		buttons[buttonId].transform.GetChild(1).guiTexture.texture = Resources.Load("pictureaudio/picture/200/"+ Global._topicId + "/" + path[wordId], typeof(Texture2D)) as Texture2D;
		buttons[buttonId].transform.GetChild(2).guiText.text = vn[wordId];
	}
	
	void CheckAnswerTrue () {
		audio.Stop();
		audio.PlayOneShot(correctSound,1.0f);
		
		Rect m_Rect = processBar.guiTexture.pixelInset;
		// Each right answer widens the bar by an equal share; for example, a 200-pixel background
		// with 10 words adds 20 pixels.
		barUp += processBg.guiTexture.pixelInset.width / countTotal;
		m_Rect.width = barUp;
		processBar.guiTexture.pixelInset = m_Rect;
		processNumber.guiText.text = id + "" + "/" + countTotal;
	}
	
	void CheckAnswerFalse () {
		audio.Stop();
		audio.PlayOneShot(wrongSound,0.5f);
		hp--;
		// Hearts run from 3 down to 0 and pick the matching hpTexture, and reaching 0 ends the
		// quiz.
		switch(hp){
		case 0:
			hpBar.guiTexture.texture = hpTexture[0];
			QuizComplete();
			break;
		case 1:
			hpBar.guiTexture.texture = hpTexture[1];
			break;
		case 2:
			hpBar.guiTexture.texture = hpTexture[2];
			break;
		case 3:
			hpBar.guiTexture.texture = hpTexture[3];
			break;
		}
	}
	
	void QuizComplete () {
		audio.Stop();
		audio.PlayOneShot(finishSound,0.25f);
		// The reported score is id, the number of words answered right.
		Global._correct = id;
		Global._totalQuiz = countTotal;
		Global._screenId = 11;
		quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
	}
}
