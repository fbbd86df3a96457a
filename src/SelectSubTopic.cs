/*
 * LoadName labels the current sub-topic number, with a Vietnamese prefix when the language is 0
 * and "Lesson" otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectSubTopic : MonoBehaviour{
	public GameObject nameSubTopic;
	public int count;
	private static List<string> name;
	
	void StartGame(){
		LoadName();
	}
	void LoadName(){
		if(Global._language == 0){
			nameSubTopic.guiText.text = "Phần "+Global._subTopicId;
		}
		else{
			nameSubTopic.guiText.text = "Lesson "+Global._subTopicId;
		}
	}
}
