/*
 * Arrow button that moves Global._topicId within a range set by the star total. Each change resets
 * the sub-topic to 1 and refreshes the topic name and the learning game.
 */
using UnityEngine;

public class ChangeNameTopic : MonoBehaviour {
	public GameObject nameTopic;
	public GameObject nameSubTopic;
	public GameObject _subObject; 
	public GameObject learning;
    public enum select {btn_back,btn_next}
	public select btn;
	private int count;
	void OnMouseUp(){
		// count is the star total divided by ten, plus one, capped at 18; for example 35 stars
		// gives 4.
		count = (Global._allStar/10)+1;
		if(count>18){
			count = 18;
		}
		switch(btn){
			case select.btn_back :
				if(Global._topicId>1){
					Global._topicId--;
					Global._subTopicId = 1;
					nameTopic.GetComponent<SelectTopic>().SendMessage("LoadName");
					learning.GetComponent<ManagerLearningGame>().SendMessage("SetupLearningGame");
				}
			break;
			case select.btn_next :
				// Above 2 the highest reachable topic is count+1, so 35 stars reaches topic 5;
				// under 20 stars the limit is topic 3.
				if (count>2){
					if(Global._topicId<(count+1)){
						Global._topicId++;
						Global._subTopicId = 1;
						nameTopic.GetComponent<SelectTopic>().SendMessage("LoadName");
						learning.GetComponent<ManagerLearningGame>().SendMessage("SetupLearningGame");
					}
				}else{
					if(Global._topicId<3){
						Global._topicId++;
						Global._subTopicId = 1;
						nameTopic.GetComponent<SelectTopic>().SendMessage("LoadName");
						learning.GetComponent<ManagerLearningGame>().SendMessage("SetupLearningGame");
					}
				}
		
			break;
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
