/*
 * Letter tile for Quiz7. SettingLetter draws one letter index, first from the answer letters in
 * Quiz7.ids and then from Quiz7.unused, and shows it as an uppercase letter. Clicking the tile
 * appends that letter to the typed word while the word is under 25 characters.
 */
using UnityEngine;

public class letter7 : MonoBehaviour {
		public int id;
		private GUIText label;
	
	void SettingLetter(){
		label = (GUIText)GetComponentInChildren(typeof(GUIText));
		label.text = string.Empty;
		if(Quiz7.ids.Count != 0){
			int ii = UnityEngine.Random.Range(0,Quiz7.ids.Count);
			id = Quiz7.ids[ii];
			Quiz7.ids.RemoveAt(ii);
			Quiz7.unused.Remove(id);
		}else if(Quiz7.unused.Count !=0){
			int ii = UnityEngine.Random.Range(0,Quiz7.unused.Count);
			id = Quiz7.unused[ii];
			Quiz7.unused.Remove(id);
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
