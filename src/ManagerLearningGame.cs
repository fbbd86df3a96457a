using UnityEngine;

/// <summary>
/// Starts the game that Global._gameId names on the current unit and lesson, with its labels.
/// </summary>
public class ManagerLearningGame : MonoBehaviour {
	
	public GameObject[] games;
	public GameObject selectTopic;
	public GameObject selectSubTopic;
	
	void SetupLearningGame(){
		for(int i = 0; i < games.Length; i++){
			games[i].SetActive(i == Global._gameId);
		}
		games[Global._gameId].SendMessage("StartGame");
		selectTopic.SendMessage("StartGame");
		selectSubTopic.SendMessage("StartGame");
	}
}
