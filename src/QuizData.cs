using System.Collections.Generic;

/// <summary>
/// One question of Quiz2, Quiz3 or Quiz5: correct is the slot, 0 to 3, that holds the right answer.
/// </summary>
public class QuizData {
	public int id;
	public string question;
	public string answer1, answer2, answer3, answer4;
	public int correct;
}

public static class QuizDataExtensions {
	/// <summary>
	/// Reorders the list at random.
	/// </summary>
	public static void Shuffle(this List<int> list){
		for(int i = list.Count - 1; i > 0; i--){
			int j = UnityEngine.Random.Range(0, i + 1);
			int temp = list[i];
			list[i] = list[j];
			list[j] = temp;
		}
	}
}
