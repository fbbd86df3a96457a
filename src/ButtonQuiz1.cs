/*
 * Quiz button that stops the clip now playing, moves the Quiz1 loader's id forward or back or
 * keeps it, has the loader reload its data and then plays the loader's current sound.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ButtonQuiz1 : MonoBehaviour {
	
	public enum buttons{btn_next,btn_back,btn_sound}
	public buttons btns;
	
	public GameObject Quiz1;
	
	private Quiz1 loader; 
	
	// Use this for initialization
	void Start () {
		loader = this.Quiz1.GetComponent<Quiz1>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
	}
	void OnMouseUp(){
		
		switch(btns){
			case buttons.btn_next :
				if(audio.isPlaying){
					audio.Stop();
				}
				loader.id ++;
				// ids follows the highest id reached and rises only when next steps past it.
				if(loader.id > loader.ids){
					loader.ids ++;
				}
				// SendMessage runs LoadDataXML before it returns, so loader.sound below is already
				// the clip for the new id.
				loader.SendMessage("LoadDataXML");
				if(loader.id < loader.count){	
				audio.clip = loader.sound;
				audio.Play();
				}
				break;
			case buttons.btn_back :
				if(audio.isPlaying){
					audio.Stop();
				}
				loader.id --;
				loader.SendMessage("LoadDataXML");
				audio.clip = loader.sound;
				audio.Play();
				break;
			case buttons.btn_sound :
				if(audio.isPlaying){
					audio.Stop();
				}
				audio.clip = loader.sound;
				audio.Play();
				break;
		}
	}
}
