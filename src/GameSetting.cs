/*
 * Holds the settings panel's text objects and rewrites them from Global, in Vietnamese for
 * language 0 or English for language 1. After each rewrite it tells the ManagerTopic on topic to
 * run SetupTopic, so the topic labels follow the language.
 */
using UnityEngine;

public class GameSetting : MonoBehaviour{
	
	public GameObject Control;
	public GameObject sound;
	public GameObject music;
	public GameObject language;
	public GameObject label1;
	public GameObject label2;
	public GameObject label3;
	public GameObject topic;
	
	
	// Use this for initialization
	void Start () {
		// Start forces English before the first draw.
		Global._language = 1;
		Setting();
	}
	void Update (){
		
	}
	
	
	void Setting(){
		// Language values other than 0 and 1 leave every label unchanged, though SetupTopic still
		// runs.
		switch(Global._language){
			case 0:
				language.guiText.text = "Tiếng Việt";
				// The stored music index 0..2 is shown as 1..3.
				music.guiText.text = "Nhạc nền "+(Global._music+1);
				label1.guiText.text = "Âm thanh";
				label2.guiText.text = "Nhạc nền";
				label3.guiText.text = "Ngôn ngữ";
				if(!Global._isSoundOff){
					sound.guiText.text = "BẬT";
				}else{
					sound.guiText.text = "TẮT";
				}
				break;
			case 1: 
				language.guiText.text = "English";
				music.guiText.text = "Music "+(Global._music+1);
				label1.guiText.text = "Sound";
				label2.guiText.text = "Music";
				label3.guiText.text = "Language";
				
				if(!Global._isSoundOff){
					sound.guiText.text = "ON";
				}
				else{
					sound.guiText.text = "OFF";
				}
				break;
		}
		topic.GetComponent<ManagerTopic>().SendMessage("SetupTopic");
	}
}
