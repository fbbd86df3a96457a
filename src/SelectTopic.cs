/*
 * LoadName labels the current topic number, with a Vietnamese prefix when the language is 0 and
 * "Unit" otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectTopic : MonoBehaviour{
	public GameObject nameTopic;
	private static List<string> name;
	public int count;
	
	void StartGame(){
		LoadName();
	}
	void LoadName(){
		if(Global._language == 0){
			nameTopic.guiText.text = "Bài "+Global._topicId;
		}
		else{
			nameTopic.guiText.text = "Unit "+Global._topicId;
		}
	}
}
