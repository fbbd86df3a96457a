using UnityEngine;

public class del : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		
	}
	/// <summary>
	/// Backspace: removes the last typed letter, doing nothing on an empty word.
	/// </summary>
	void OnMouseUp(){
		if(word.text.Length !=0){
			word.text = word.text.Remove(word.text.Length-1);
		}
	}
}
