/*
 * Settings-panel button whose OnMouseUp acts on the case chosen in btns. Four cases change shared
 * values in Global and then have the GameSetting component redraw its labels. The fifth moves the
 * settings panel object to (0,0,3).
 */
using UnityEngine;

public class ButtonGameSetting : MonoBehaviour {
	
	public GameSetting set;
	public GameObject gameSetting;
	public enum setting{btn_sound,btn_language,btn_musicNext,btn_musicBack,showGameSetting}
	public setting btns;
		
	// Use this for initialization
	void Start () {
		// Start expects an object tagged GameSetting that carries a GameSetting component; both
		// the redraw calls and the panel move use it.
		gameSetting = GameObject.FindGameObjectWithTag("GameSetting");
		set = gameSetting.GetComponent<GameSetting>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUp(){
		
		switch(btns){
			case setting.btn_sound :
				if(Global._isSoundOff){
					Global._isSoundOff = false;
				}
				else{
					Global._isSoundOff = true;
					
				}
				
				set.SendMessage("Setting");
			break;
			case setting.btn_language :
				// Any language value other than 0 switches to 0, so the toggle alternates between
				// 0 and 1.
				if(Global._language == 0){
					Global._language = 1;
				}
				else{
					Global._language = 0;
				}
				set.SendMessage("Setting");
			break;
			case setting.btn_musicBack :
				// Together with the next case this keeps the music index within 0..2.
				if(Global._music > 0){
					Global._music--;
				}
				set.SendMessage("Setting");
			break;
			case setting.btn_musicNext :
				if(Global._music < 2){
					Global._music++;
				}
				set.SendMessage("Setting");
			break;
			case setting.showGameSetting :
				gameSetting.transform.position = new Vector3(0,0,3);
				break;
			
		}
	}
}
