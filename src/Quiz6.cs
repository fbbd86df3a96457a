/*
 * Runs a spelling quiz for the current topic. StartGame resets progress and loads the topic's XML,
 * and ProcessData takes the name entry whose id equals index. It shows that entry's picture and
 * translated label and updates the progress bar, hearts and counter. SetGame then deals letters
 * onto twelve tiles. The static answer and letter lists are shared with the tile handlers, which
 * draw from them, and with the ok button, which advances index and calls LoadDataXML or
 * ProcessDisplay again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

public class Quiz6 : MonoBehaviour {
	//The game object that holds our picture
	public GameObject image;
	public GameObject label_vie;
	public GameObject quizComplete;
	
	public int index;
	private string tenFile;
	
	public GUITexture letter;
	
	
	//Game data
	public static List<int> ids;
	/// <summary>
	/// unused starts as all 26 letter indices, with 0 shown as A. Tiles remove whatever they draw,
	/// so no letter appears on two tiles.
	/// </summary>
	public static List<int> unused;
	public static string answer;
	
	private System.Xml.XmlDocument xmlDoc = new XmlDocument();
	//The 12 different letter game objects on the screen
	public GameObject[] letters;
	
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
		quizComplete = GameObject.FindGameObjectWithTag("QuizComplete");
		SetProcess();
		LoadDataXML();
	}
	void LoadDataXML(){
		word.text = string.Empty;
		answer = string.Empty;
		
		TextAsset data = (TextAsset)Resources.Load("xml/"+Global._topicId, typeof(TextAsset));
		xmlDoc.LoadXml(data.text);
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("name");
		ProcessData(nodes);	
	}
	void ProcessData(XmlNodeList nodes){
		foreach (XmlNode node in nodes){
			List<string> names = new List<string>();
			// Every name node is scanned, and only the one whose id attribute equals index is
			// used; if none matches, answer stays empty.
			if(node.Attributes["id"].Value == index.ToString()){
				names.Add(node.Attributes["romaji"].Value);
				names.Add(node.Attributes["short"].Value);
				names.Add(node.Attributes["vie"].Value);
				names.Add(node.Attributes["eng"].Value);
				tenFile = names[1].ToString();
				answer = names[0].ToString();
				if(Global._language == 0){
					label_vie.guiText.text = names[2].ToString();
				}
				else{
					label_vie.guiText.text = names[3].ToString();
				}
				
				image.guiTexture.texture = (Texture2D)Resources.Load("pictureaudio/picture/200/"+Global._topicId+"/"+tenFile, typeof(Texture2D));
				
			}
		}
		// The bar grows by one slice of the background width for each question after the first.
		// Here count still holds the previous load's node total, because it is refreshed just
		// below.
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
			// Maps lowercase ASCII to 0..25; for example the answer "abba" gives ids [0, 1].
			int idd = (c-97);
			if(!ids.Contains(idd)){
				ids.Add(idd);
			}
		}
		
		
		Debug.Log(ids.Count);
		
		//Go through each different letter and process it
		
		List<int> letters_;
		letters_ = new List<int>(new int[]{0,1,2,3,4,5,6,7,8,9,10,11});
		// Tiles are visited in random order, so the answer letters, drawn from ids first, land on
		// random tiles and the remaining tiles are filled from unused.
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
