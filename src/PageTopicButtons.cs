/*
 * Page arrow for the topic menu. Next switches ManagerTopic.page from 1 to 2 and back switches it
 * from 2 to 1, each followed by SetupTopic; a click on the page already shown does nothing.
 */
using UnityEngine;

public class PageTopicButtons : MonoBehaviour {
	
	public GameObject Topic;
	
	public enum button{btn_next,btn_back}
	public button btn;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
	}
	
	void OnMouseUp(){
		switch(btn){
			case button.btn_next :
				if(Topic.GetComponent<ManagerTopic>().page ==1){
					Topic.GetComponent<ManagerTopic>().page =2;
					Topic.GetComponent<ManagerTopic>().SendMessage("SetupTopic");
				}
			break;
			case button.btn_back :
				if(Topic.GetComponent<ManagerTopic>().page ==2){
					Topic.GetComponent<ManagerTopic>().page =1;
					Topic.GetComponent<ManagerTopic>().SendMessage("SetupTopic");
				}
			break;
		}
	}
}
