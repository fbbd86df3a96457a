/*
 * Arrow button that steps Global._subTopicId down to 1 or up to the ManagerSubTopic's unlockSub,
 * then refreshes the sub-topic name label and reruns the learning game setup; at either limit a
 * click changes nothing.
 */
using UnityEngine;

public class ChangeNameSubTopic : MonoBehaviour {
	public GameObject nameSubTopic;
	public GameObject learning;
	public GameObject subTopic;
    public enum select {btn_back,btn_next}
	public select btn;
	void OnMouseUp(){		
		switch(btn){
			case select.btn_back :
				if(Global._subTopicId>1){
					Global._subTopicId--;
					nameSubTopic.GetComponent<SelectSubTopic>().SendMessage("LoadName");
					learning.GetComponent<ManagerLearningGame>().SendMessage("SetupLearningGame");
				}
			break;
			case select.btn_next :
				// Example: with unlockSub 3 and sub-topic 3 the id stays at 3.
				if(Global._subTopicId < subTopic.GetComponent<ManagerSubTopic>().unlockSub ){
					Global._subTopicId++;
					nameSubTopic.GetComponent<SelectSubTopic>().SendMessage("LoadName");
					learning.GetComponent<ManagerLearningGame>().SendMessage("SetupLearningGame");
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
