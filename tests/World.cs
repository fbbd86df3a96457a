using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state (Global, Quiz2x.id, word.text, …): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test: Global as at program start and the player's scene (the games
/// reset their own statics when they start).
/// </summary>
static class World {
	public static void Start(){
		Global._language = 1;
		Global._music = 0;
		Global._isSoundOff = false;
		Global._topicId = 1;
		Global._subTopicId = 1;
		Global._gameId = 0;
		Global._screenId = 0;
		Global._allStar = 0;
		Global._data = new int[190];
		Player.Start();
	}

	public static string Do(string line){
		return Player.Do(line);
	}

	public static string Text(string path){
		return Player.Find(path).guiText.text;
	}

	public static GUITexture Picture(string path){
		return Player.Find(path).guiTexture;
	}

	/// <summary>
	/// The slot of the right answer, as the game holds it.
	/// </summary>
	public static int Right(string game){
		Type type = typeof(Global).Assembly.GetType(game);
		FieldInfo list = type.GetField("quizList", BindingFlags.NonPublic | BindingFlags.Instance);
		if(list == null){
			return (int)type.GetField("correct").GetValue(null);
		}
		return ((List<QuizData>)list.GetValue(Player.Find(game).GetComponent(type)))[0].correct;
	}

	public static void Answer(string game, bool right){
		Do("click " + game + "/answer" + (right ? Right(game) : (Right(game) + 1) % 4) + "/button");
	}
}
