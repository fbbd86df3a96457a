/*
 * Letter tile for Quiz6. SettingLetter draws one letter index, first from the answer letters in
 * Quiz6.ids and then from Quiz6.unused, and shows it as an uppercase letter. Clicking the tile
 * appends that letter to the typed word while the word is under 25 characters.
 */
using UnityEngine;

public class letter : MonoBehaviour {
		public int id;
		private GUIText label;
	
	void SettingLetter(){
		label = (GUIText)GetComponentInChildren(typeof(GUIText));
		label.text = string.Empty;
		if(Quiz6.ids.Count != 0){
			int ii = UnityEngine.Random.Range(0,Quiz6.ids.Count);
			id = Quiz6.ids[ii];
			Quiz6.ids.RemoveAt(ii);
			Quiz6.unused.Remove(id);
		}else if(Quiz6.unused.Count !=0){
			int ii = UnityEngine.Random.Range(0,Quiz6.unused.Count);
			id = Quiz6.unused[ii];
			Quiz6.unused.Remove(id);
		}
		else{
		  Debug.Log("Something bad happened");
		}
		// 65+id maps index 0 to 'A' and 25 to 'Z'.
		label.text += (char)(65+id);
	}
		
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		
	}
	void OnMouseUp(){
		if (word.text.Length < 25){
			word.text += label.text;
		}
	}
}
