using UnityEngine;

/// <summary>
/// Counts the lessons open in the current unit: lesson 1, then each next one once the lesson
/// before it holds a star and the next one has a word list.
/// </summary>
public class ManagerSubTopic : MonoBehaviour {
	
	public int unlockSub {
		get {
			int open = 1;
			while(open < 6 && Global._data[Global._topicId*10+open] > 0
				&& Resources.Load("xml/"+Global._topicId+"."+(open+1), typeof(TextAsset)) != null){
				open++;
			}
			return open;
		}
	}
}
