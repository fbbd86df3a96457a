using UnityEngine;

/// <summary>
/// Shared typed word; Update copies it to the label only when it changed.
/// </summary>
public class word : MonoBehaviour {
		public static string text = string.Empty;
			
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			if(guiText.text != text){
				guiText.text = text;
			}
	}
}
