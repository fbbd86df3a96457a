/*
 * Runs a six-pair matching round. StartGame loads the topic's name entries, shows all twelve
 * buttons, and places six random words so that the meaning for left slot i sits on right slot
 * answer[i]. The left and right tile scripts read and write the static selection fields, then send
 * CheckAnswerTrue, CheckAnswerFalse or QuizComplete here. Three hearts are tracked in hp, and each
 * match widens the progress bar by a sixth.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System;

[RequireComponent (typeof (AudioSource))]
public class Quiz4 : MonoBehaviour {

	/// <summary>
	/// answer[i] is the right-hand slot that holds the meaning of left slot i.
	/// </summary>
	public static int[] answer = new int[6];
	public static int id;
	
	private float barUp;
	private int hp;
	public static int count;

	public GameObject[] left;
	public GameObject[] right;
	/// <summary>
	/// These hold the selected slot for each column, or -1 when none is selected; noLeft counts the
	/// pairs still on screen.
	/// </summary>
	public static int selectedLeft, selectedRight, noLeft;

	public AudioClip correctSound;
	public AudioClip wrongSound;
	public AudioClip finishSound;

	public GameObject processBar;
	public GameObject processBg;
	public GameObject hpBar, processNumber, quizComplete;
	public Texture2D[] hpTexture;

	static List<string> hira, kanji, vn;

	void StartGame () {
		id = 0;
		
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
		Rect m_Rect = processBar.guiTexture.pixelInset;
		m_Rect.width = 0;
		processBar.guiTexture.pixelInset = m_Rect;
		processNumber.guiText.text = id + "/6";

		hp = 3;
		hpBar.guiTexture.texture = hpTexture[3];
		barUp = 0;

		count = 6;
		selectedLeft = -1;
		selectedRight = -1;
		noLeft = 6;
		
		TextAsset txtAsset = (TextAsset) Resources.Load ("xml/" + Global._topicId, typeof(TextAsset)) ;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(txtAsset.text);
		
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("name");
		hira = new List<string>();
		kanji = new List<string>();
		vn = new List<string>();
		foreach(XmlNode node in nodes){
			hira.Add(node.Attributes["hiragana"].Value);
			kanji.Add(node.Attributes["kanji"].Value);
			if (Global._language == 0) {
				vn.Add(node.Attributes["vie"].Value);
			} else {
				vn.Add(node.Attributes["eng"].Value);
			}

		}
		for (int i = 0; i < 6; i++) {
			left[i].SetActive(true);
			// An alpha of 0.5 is the unselected tint, and the tile scripts use 0.25 to mark a
			// selection.
			left[i].transform.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.5f);
			right[i].SetActive(true);
			right[i].transform.GetChild(0).guiTexture.color = new Color(0.5f,0.5f,0.5f, 0.5f);
		}

		// Builds a random permutation; for example, a first draw of no=2 sets answer[0]=2 and
		// leaves {0,1,3,4,5}.
		List<int> lstInt = new List<int>(){0, 1, 2, 3, 4, 5};
		for (int i = 0; i < 6; i++) {
			int no = UnityEngine.Random.Range(0,6-i);
			answer[i] = lstInt[no];
			lstInt.RemoveAt(no);
			SetPair(i);
		}
	}

	void SetPair (int i) {
		// Each chosen word is removed from all three lists, so the six pairs never repeat a word,
		// and the XML needs at least six name entries.
		int no = UnityEngine.Random.Range(0, hira.Count);
			
		left[i].transform.GetChild(1).guiText.text = hira[no];
		left[i].transform.GetChild(2).guiText.text = kanji[no];
		right[answer[i]].transform.GetChild(1).guiText.text = vn[no];

		hira.RemoveAt(no);
		kanji.RemoveAt(no);
		vn.RemoveAt(no);
	}

	void CheckAnswerTrue () {
		audio.Stop();
		audio.PlayOneShot(correctSound,1.0f);
		barUp += processBg.guiTexture.pixelInset.width/6;
		Rect m_Rect = processBar.guiTexture.pixelInset;
		m_Rect.width = barUp;
		processBar.guiTexture.pixelInset = m_Rect;
		processNumber.guiText.text = id + "/6";
	}
	
	void CheckAnswerFalse () {
		audio.Stop();
		audio.PlayOneShot(wrongSound,0.5f);
		hp--;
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
		// The score is id, the number of pairs matched.
		Global._correct = id;
		Global._totalQuiz = 6;
		Global._screenId = 11;
		quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
	}

	void Update () {
	}
}
