/*
 * Listening variant of the spelling quiz. It loads the XML for the current topic and sub-topic and
 * takes the name entry whose id equals index. It plays that entry's audio clip instead of showing
 * a picture. It then updates the progress bar, hearts and counter and deals letters onto twelve
 * tiles. Its static answer and letter lists are read by the letter7 tiles and the ok7 button,
 * which advance index and call LoadDataXML or ProcessDisplay again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

[RequireComponent(typeof(AudioSource))]

public class Quiz7 : MonoBehaviour {
	//The game object that holds our picture
	public GameObject image;
	public GameObject label_vie;
	public int index;
	private string tenFile;
	
	public GUITexture letter;
	
	
	//Game data
	public static List<int> ids;
	public static List<int> unused;
	public static string answer;
	
	private System.Xml.XmlDocument xmlDoc = new XmlDocument();
	//The 12 different letter game objects on the screen
	public GameObject[] letters;
	public AudioClip sound;
	public GameObject processBar;
	public GameObject processBg;	
	public GameObject processNumber;
	public GameObject heart;
	public Texture2D[] heartIcon;
	public int Hp;
	public int count;
	private float barUp;
	void ProcessDisplay(){
		word.text = string.Empty;
		Rect rect = processBar.guiTexture.pixelInset;
		rect.width = barUp;
		processBar.guiTexture.pixelInset = rect;
		// Hp 0..3 picks the matching heart icon; any other value keeps the current one.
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
		processNumber.guiText.text = index + "/"+count;
		
	}
	void SetProcess(){
		barUp = 0;
		index = 0;
		Hp = 3;
	}
	void StartGame(){
		SetProcess();
		LoadDataXML();
	}
	void LoadDataXML(){
		word.text = string.Empty;
		answer = string.Empty;
		
		// The resource name joins topic and sub-topic with a dot, so topic 2, sub-topic 3 loads
		// xml/2.3.
		TextAsset data = (TextAsset)Resources.Load("xml/"+Global._topicId+"."+Global._subTopicId, typeof(TextAsset));
		xmlDoc.LoadXml(data.text);
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("name");
		ProcessData(nodes);	
	}
	void ProcessData(XmlNodeList nodes){
		foreach (XmlNode node in nodes){
			List<string> names = new List<string>();
			if(node.Attributes["id"].Value == index.ToString()){
				names.Add(node.Attributes["romaji"].Value);
				names.Add(node.Attributes["short"].Value);
				names.Add(node.Attributes["vie"].Value);
				tenFile = names[1].ToString();
				answer = names[0].ToString();
				
				sound = (AudioClip)Resources.Load("pictureaudio/"+Global._topicId+"/audio/"+tenFile, typeof(AudioClip));
				audio.Stop();
				audio.PlayOneShot(sound);
			}
		}
		// One background-width slice is added for each question after the first, using the node
		// total from the previous load.
		if(index != 0){
			barUp +=  processBg.guiTexture.pixelInset.width/count;
		}
		count = nodes.Count;
		ProcessDisplay();
		SetGame();
	}
	void SetGame(){
		
		ids = new List<int>();
		unused = new List<int>();
		for(int i = 0; i < 26; i++){
			unused.Add(i);
		}
		foreach(char c in answer){
			// Maps lowercase ASCII to 0..25 and keeps each letter once, in order of first
			// appearance.
			int idd = (c-97);
			if(!ids.Contains(idd)){
				ids.Add(idd);
			}
		}
		Debug.Log(ids.Count);
		//Go through each different letter and process it
		
		List<int> letters_;
		letters_ = new List<int>(new int[]{0,1,2,3,4,5,6,7,8,9,10,11});
		// Random visiting order places the answer letters, drawn first, on random tiles.
		for(int i = 0; i < 12; ++i){
			int id = UnityEngine.Random.Range(0,letters_.Count);
			letters[letters_[id]].SendMessage("SettingLetter");
			letters_.RemoveAt(id);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
