/*
 * Runs a four-choice word quiz. StartGame reads the topic's XML into parallel static lists.
 * LoadQuiz shows the picture and meaning of a word not yet asked, and puts that word's hiragana
 * and kanji on one random button; the other three buttons get three different other words.
 * CheckAnswerTrue moves the progress bar forward and CheckAnswerFalse spends one of three lives.
 * When the last life is gone, QuizComplete passes the score to the QuizComplete component.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class Quiz3x : MonoBehaviour {

	public GameObject[] buttons;
	public AudioClip correctSound;
	public AudioClip wrongSound;
	public AudioClip finishSound;

	public static int correct;
	public static int count;
	public static int id;
	public static int countTotal;

	/// <summary>
	/// Parallel lists indexed by the word's position in the XML, so index i means the same word in
	/// each list; unused holds the indices not yet asked.
	/// </summary>
	private static List<string> hira;
	private static List<string> kanji;
	private static List<string> vn;
	private static List<string> path;
	private static List<int> unused;

	public GameObject processBar;
	public GameObject processBg;
	public GameObject hpBar;
	public GameObject processNumber;
	public GameObject quizComplete;
	public GameObject label_vie;
	public GameObject label_img;

	public Texture2D[] hpTexture;
	private Texture2D image;

	float barUp = 0;
	int hp;

	void StartGame () {
		id = 0;
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
		barUp = 0;
		unused = new List<int>();

		TextAsset textAsset = (TextAsset)Resources.Load("xml/"+ Global._topicId, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		XmlNodeList xmlList = xmlDoc.DocumentElement.ChildNodes;
		
		hira = new List<string>();
		kanji = new List<string>();
		vn = new List<string>();
		path = new List<string>();
		int i = 0;
		foreach(XmlNode node in xmlList)
		{
			hira.Add(node.Attributes["hiragana"].Value);
			kanji.Add(node.Attributes["kanji"].Value);
			if(Global._language == 0)
				vn.Add(node.Attributes["vie"].Value);
			else
				vn.Add(node.Attributes["eng"].Value);
			path.Add(node.Attributes["short"].Value);
			unused.Add(i);
			i++;
		}
		count = vn.Count;
		countTotal = vn.Count;
		LoadQuiz();

		Rect pixelInset = processBar.guiTexture.pixelInset;
		pixelInset.width = 0;
		processBar.guiTexture.pixelInset = pixelInset;
		processNumber.guiText.text = id + "/" + countTotal;

		hp = 3;
		hpBar.guiTexture.texture = hpTexture[3];
	}

	public void LoadQuiz()
	{
		List<int> ranDX = new List<int>();
		for(int i =0; i < vn.Count; i++)
		{
			ranDX.Add(i);
		}
		// Random.Range with ints excludes the upper bound, so every unused index can be picked;
		// unused must not be empty here.
		int ranD = unused[Random.Range(0, unused.Count)];

		image = Resources.Load("pictureaudio/picture/200/"+ Global._topicId +"/"+ path[ranD], typeof(Texture2D)) as Texture2D;
		label_vie.guiText.text = vn[ranD];
		// Removing the word from unused means it is not asked again, and removing it from ranDX
		// keeps it out of the wrong answers.
		unused.Remove(ranD);
		ranDX.Remove (ranD);
		//=================select
		correct = Random.Range(0,4);
		for(int j = 0; j < 4; j++)
		{
			if(j == correct)
			{
				SetButton(j, ranD);
			}
			else
			{
				// Each wrong answer is removed once used, so the three wrong buttons differ; this
				// needs at least four words.
				int ran = ranDX[Random.Range(0, ranDX.Count)];
				ranDX.Remove(ran);
				SetButton(j, ran);
			}
		}
		label_img.guiTexture.texture = image;
	}

	void SetButton(int buttonId, int wordId)
	{
		buttons[buttonId].transform.GetChild(2).guiText.text = hira[wordId];
		buttons[buttonId].transform.GetChild(3).guiText.text = kanji[wordId];
	}

	void CheckAnswerTrue()
	{
		audio.Stop();
		audio.PlayOneShot(correctSound, 1);
		// With a 400-pixel background and 20 words, each correct answer adds 20 pixels, so the bar
		// is full after 20.
		barUp += processBg.guiTexture.pixelInset.width/countTotal;
		Rect pixelInset = processBar.guiTexture.pixelInset;
		pixelInset.width = barUp;
		processBar.guiTexture.pixelInset = pixelInset;
		processNumber.guiText.text = id + "/" + countTotal;
	}

	void CheckAnswerFalse()
	{
		audio.Stop();
		audio.PlayOneShot(wrongSound, 0.5f);

		hp -= 1;
		// hpTexture is indexed by lives left, so it needs four entries; at 0 the quiz ends.
		switch(hp)
		{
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

	void QuizComplete()
	{
		audio.Stop();
		audio.PlayOneShot(finishSound, 0.25f);
		// id is reported as the number of correct answers.
		Global._correct = id;
		Global._totalQuiz = countTotal;
		Global._screenId = 11;
		quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
	}
}
