/*
 * Picture-and-audio version of the four-choice quiz. StartGame reads the topic-and-subtopic XML
 * into static lists of display text and asset short names. LoadQuiz picks a word not yet asked,
 * plays its audio, and fills four buttons, each with a picture and a caption. One random button
 * holds the answer and the other three hold different words. Progress, lives and the final report
 * work the same way as in the other quizzes.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class Quiz8x : MonoBehaviour {

	public GameObject[] buttons;
	public AudioClip sound;
	public AudioClip correctSound;
	public AudioClip wrongSound;
	public AudioClip finishSound;

	public static int correct;
	public static int count;
	public static int id;
	public static int countTotal;
	
	private static List<string> en;
	private static List<string> vn;
	private static List<string> path;
	private static List<int> unused;

	public GameObject processBar;
	public GameObject processBg;
	public GameObject hpBar;
	public GameObject processNumber;
	public GameObject quizComplete;

	public Texture2D[] hpTexture;

	float barUp = 0;
	int hp;

	void StartGame () {
		id = 0;
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
		barUp = 0;
		unused = new List<int>();

		TextAsset textAsset = (TextAsset)Resources.Load("xml/"+ Global._topicId +"."+ Global._subTopicId, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		XmlNodeList xmlList = xmlDoc.DocumentElement.ChildNodes;
		
		// Static lists keep their contents after this object is destroyed, so StartGame rebuilds
		// them for each new run.
		vn = new List<string>();
		path = new List<string>();
		int i = 0;
		foreach(XmlNode node in xmlList)
		{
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
		int ranD = unused[Random.Range(0, unused.Count)];
		
		// Audio and pictures both use the short name, so every word needs a clip and a picture
		// with the same name.
		sound = Resources.Load("pictureaudio/"+ Global._topicId +"/audio/"+ path[ranD],typeof(AudioClip)) as AudioClip;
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
				// With 10 words, ranDX holds 9 after the answer is removed, then 8 and 7 as wrong
				// answers are drawn, so no two buttons match.
				int ran = ranDX[Random.Range(0, ranDX.Count)];
				ranDX.Remove(ran);
				SetButton(j, ran);
			}
		}
		audio.PlayOneShot(sound);
	}

	void SetButton(int buttonId, int wordId)
	{
		// Each button loads its own picture by that word's short name under the topic's 200
		// picture folder.
		string url = "pictureaudio/"+ Global._topicId +"/picture/200/"+ path[wordId];
		buttons[buttonId].transform.GetChild(1).guiTexture.texture = Resources.Load(url,typeof(Texture2D)) as Texture2D;
		buttons[buttonId].transform.GetChild(2).guiText.text = vn[wordId];
	}

	void CheckAnswerTrue()
	{
		audio.Stop();
		audio.PlayOneShot(correctSound, 1);
		// A 300-pixel background with 15 words adds 20 pixels for each correct answer.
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
		// Lives count down from 3, and the texture shown is indexed by lives left, so hpTexture
		// needs four entries.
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
		// Screen 11 is set before SetComplete is sent to the object found by its QuizComplete tag.
		Global._correct = id;
		Global._totalQuiz = countTotal;
		Global._screenId = 11;
		quizComplete.GetComponent<QuizComplete>().SendMessage("SetComplete");
	}
}
