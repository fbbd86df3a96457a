using UnityEngine;

/// <summary>
/// The unit list: nine tiles a page, page 1 for units 1 to 9 and page 2 for units 10 to 18.
/// </summary>
public class ManagerTopic : MonoBehaviour {
	
	public int page = 1;
	public GameObject[] topics;
	
	void SetupTopic(){
		for(int i = 0; i < topics.Length; i++){
			topics[i].GetComponent<Topic>().topicId = (page-1)*9+i+1;
			topics[i].SendMessage("SetupDisplayTopic");
		}
	}
}
