using UnityEngine;

/// <summary>
/// State shared by every screen: the settings, the unit, lesson and game in play, the stars and
/// the last quiz's score.
/// </summary>
public class Global {
	public static int _language = 1;
	public static int _music;
	public static bool _isSoundOff;
	public static int _topicId = 1;
	public static int _subTopicId = 1;
	public static int _gameId;
	public static int _screenId;
	public static int _correct;
	public static int _totalQuiz;
	public static int _allStar;
	/// <summary>
	/// Stars of each lesson at topicId*10+subTopicId, for units 1 to 18 and lessons 1 to 6.
	/// </summary>
	public static int[] _data = new int[190];
	
	/// <summary>
	/// The lesson's slot takes its best rating over the eleven games, and _allStar the sum of all
	/// the slots.
	/// </summary>
	public static void SaveData(){
		int best = 0;
		for(int game = 0; game < 11; game++){
			int r = PlayerPrefs.GetInt("game"+ _topicId.ToString() + _subTopicId.ToString() + game.ToString());
			if(r > best){
				best = r;
			}
		}
		_data[_topicId*10+_subTopicId] = best;
		_allStar = 0;
		for(int i = 0; i < _data.Length; i++){
			_allStar += _data[i];
		}
	}
}
