/*
 * A static string table holding one row of four entries.
 */
using UnityEngine;

public class QuizDataBase {
	public static string[,] data = {
		{string.Empty, string.Empty, string.Empty, string.Empty}
	};
}
