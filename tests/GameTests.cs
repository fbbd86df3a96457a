/*
 * Drives every quiz screen through World's helpers. Start resets Global and the scene, Do sends
 * play, click and show commands, and Text and Picture read back labels and textures. Choice games
 * are answered with Answer, which asks Right for the correct slot. Spelling games are answered
 * with Spell and Tile, which read the game's static answer and find letter tiles by their labels.
 * A finished game is recognised by Global._screenId reaching 11, the results screen.
 */
using System;
using UnityEngine;
using Xunit;
using static World;

public class GameTests {
	/// <summary>
	/// A wrong answer costs a heart, a right one moves the counter and the bar, the replay button
	/// plays the word again, and right answers reach the results panel.
	/// </summary>
	[Theory]
	[InlineData("Quiz2", "1/5", "2/5", 72)]
	[InlineData("Quiz2x", "0/12", "1/12", 15)]
	[InlineData("Quiz3", "1/5", "2/5", 72)]
	[InlineData("Quiz3x", "0/12", "1/12", 15)]
	[InlineData("Quiz5", "1/5", "2/5", 72)]
	[InlineData("Quiz5x", "0/6", "1/6", 30)]
	[InlineData("Quiz8x", "0/6", "1/6", 30)]
	public void ChoiceGamePlaysToItsResults(string game, string first, string next, float bar){
		// The bar widths in the data follow 180 px times count over total: 2/5 gives 72, 1/12
		// gives 15 and 1/6 gives 30.
		Start();
		Do("play " + game + " 1 1");
		Assert.Equal(first, Text(game + "/processNumber"));
		// A wrong answer leaves the counter where it was and only drops the heart picture to hp2.
		Answer(game, false);
		Assert.Equal("hp2", Picture(game + "/heart").texture.name);
		Assert.Contains("wrong", Do("show " + game));
		Answer(game, true);
		Assert.Equal(next, Text(game + "/processNumber"));
		Assert.Equal(bar, Picture(game + "/processBar").pixelInset.width);
		Assert.Contains("correct", Do("show " + game));
		if(Player.Find(game + "/sound") != null){
			Do("show");
			Do("click " + game + "/sound");
			Assert.Matches("sounds: [^,]*/audio/", Do("show"));
		}
		// Twenty answers is only a bound above every total here, so a game that never reaches the
		// results fails the assertion below instead of looping forever.
		for(int i = 0; i < 20 && Global._screenId != 11; i++){
			Answer(game, true);
		}
		Assert.Equal(11, Global._screenId);
		Assert.Equal("COMPLETE", Text("QuizComplete/label1"));
		// The part of first from the slash, for example "/5", checks that the results show the
		// game's total.
		Assert.EndsWith(first.Substring(first.IndexOf('/')), Text("QuizComplete/labelNumberCorrect"));
	}

	[Fact]
	public void Quiz1CardsGoNextBackAndSoundThenShowTheResults(){
		Start();
		Do("play Quiz1 1 1");
		Assert.Equal("いぬ", Text("Quiz1/hira"));
		Assert.Equal("1/12", Text("Quiz1/processNumber"));
		Assert.Contains("is hidden", Do("click Quiz1/btn_back"));
		Do("click Quiz1/btn_next");
		Assert.Equal(new[]{"ねこ", "猫", "neko", "cat"}, new[]{Text("Quiz1/hira"), Text("Quiz1/kanji"), Text("Quiz1/romaji"), Text("Quiz1/vie")});
		Assert.Equal("pictureaudio/picture/200/1/cat", Picture("Quiz1/image").texture.name);
		// One step forward moves the bar from 15 to 30.
		Assert.Equal(30, Picture("Quiz1/processBar").pixelInset.width);
		Do("click Quiz1/btn_back");
		Assert.Equal("いぬ", Text("Quiz1/hira"));
		// Going back shows the first card again, but the test expects the bar to keep 30 rather
		// than shrink.
		Assert.Equal(30, Picture("Quiz1/processBar").pixelInset.width);
		Do("click Quiz1/btn_sound");
		Assert.Contains("pictureaudio/audio/1/dog", Do("show"));
		// Next after going back lands on card 2, and the bar stays at 30.
		Do("click Quiz1/btn_next");
		Assert.Equal("2/12", Text("Quiz1/processNumber"));
		Assert.Equal(30, Picture("Quiz1/processBar").pixelInset.width);
		for(int i = 0; i < 10; i++){
			Do("click Quiz1/btn_next");
		}
		Assert.Equal("12/12", Text("Quiz1/processNumber"));
		Do("click Quiz1/btn_next");
		Assert.Equal(11, Global._screenId);
		Assert.Equal("12/12", Text("QuizComplete/labelNumberCorrect"));
		Assert.Contains("finish", Do("show"));
		// Playing again restarts at the first card, 1/12 and 15 px, so the earlier run's position
		// is not carried over.
		Do("play Quiz1 1 1");
		Assert.Equal("いぬ", Text("Quiz1/hira"));
		Assert.Equal("1/12", Text("Quiz1/processNumber"));
		Assert.Equal(15, Picture("Quiz1/processBar").pixelInset.width);
		Assert.Contains("is hidden", Do("click Quiz1/btn_back"));
	}

	[Fact]
	public void Quiz4MatchesSixPairsAndAWrongPairCostsAHeart(){
		Start();
		Do("play Quiz4 1 1");
		Assert.Equal("0/6", Text("Quiz4/processNumber"));
		Do("click Quiz4/left/left0");
		// Adding one modulo 6 picks a right tile that is not left0's match, for example 0 when the
		// match is 5.
		Do("click Quiz4/right/right" + (Quiz4.answer[0] + 1) % 6);
		Assert.Equal("hp2", Picture("Quiz4/heart").texture.name);
		// Left0 stays selected after the wrong pair, so clicking its match alone completes the
		// pair.
		Do("click Quiz4/right/right" + Quiz4.answer[0]);
		Assert.Equal("1/6", Text("Quiz4/processNumber"));
		Assert.Equal(30, Picture("Quiz4/processBar").pixelInset.width);
		Assert.False(Player.Find("Quiz4/left/left0").activeInHierarchy);
		// The remaining pairs are clicked right tile first, so matching works in either order; six
		// pairs at 30 px each fill the bar to 180.
		for(int i = 1; i < 6; i++){
			Do("click Quiz4/right/right" + Quiz4.answer[i]);
			Do("click Quiz4/left/left" + i);
		}
		Assert.Equal(180, Picture("Quiz4/processBar").pixelInset.width);
		Assert.Equal(11, Global._screenId);
		Assert.Equal("6/6", Text("QuizComplete/labelNumberCorrect"));
	}

	[Fact]
	public void Quiz4TilesSelectChangeAndUnselect(){
		Start();
		Do("play Quiz4 1 1");
		Do("click Quiz4/left/left0");
		Do("click Quiz4/left/left1");
		// Selecting a second tile on the same side moves the selection: the new tile is drawn at
		// alpha 0.25 and the old one returns to 0.5.
		Assert.Equal(new[]{0.5f, 0.25f}, new[]{Picture("Quiz4/left/left0/background").color.a, Picture("Quiz4/left/left1/background").color.a});
		Do("click Quiz4/left/left1");
		Assert.Equal(0.5f, Picture("Quiz4/left/left1/background").color.a);
		Assert.Equal(-1, Quiz4.selectedLeft);
		Do("click Quiz4/right/right2");
		Do("click Quiz4/right/right3");
		Assert.Equal(new[]{0.5f, 0.25f}, new[]{Picture("Quiz4/right/right2/background").color.a, Picture("Quiz4/right/right3/background").color.a});
		Do("click Quiz4/right/right3");
		Assert.Equal(-1, Quiz4.selectedRight);
	}

	/// <summary>
	/// The tiles hold every letter of the answer; a wrong word costs a heart, the right one moves
	/// the counter and the bar, and right words reach the results panel.
	/// </summary>
	[Theory]
	[InlineData("Quiz6", "1/12", 15)]
	[InlineData("Quiz7", "1/6", 30)]
	public void SpellingGamePlaysToItsResults(string game, string next, float bar){
		Start();
		Do("play " + game + " 1 1");
		Assert.Equal("0/" + next.Split('/')[1], Text(game + "/processNumber"));
		// OK with no letters typed counts as a wrong word.
		Do("click " + game + "/ok");
		Assert.Equal("hp2", Picture(game + "/heart").texture.name);
		Spell(game);
		Assert.Equal(next, Text(game + "/processNumber"));
		Assert.Equal(bar, Picture(game + "/processBar").pixelInset.width);
		if(game == "Quiz7"){
			Do("show");
			Do("click Quiz7/sound");
			Assert.Contains("sounds: pictureaudio/1/audio/cat", Do("show"));
		}
		for(int i = 0; i < 20 && Global._screenId != 11; i++){
			Spell(game);
		}
		Assert.Equal(11, Global._screenId);
		// All words right give total over total, such as 6/6 for Quiz7.
		Assert.Equal(next.Split('/')[1] + "/" + next.Split('/')[1], Text("QuizComplete/labelNumberCorrect"));
	}

	[Fact]
	public void DelRemovesTheLastLetterAndLeavesAnEmptyWord(){
		Start();
		Do("play Quiz6 1 1");
		Do("click Quiz6/del");
		Assert.Equal("", Text("Quiz6/word"));
		Do("click " + Tile("Quiz6", 'I'));
		Do("click " + Tile("Quiz6", 'N'));
		Assert.Equal("IN", Text("Quiz6/word"));
		Do("click Quiz6/del");
		Assert.Equal("I", Text("Quiz6/word"));
	}

	/// <summary>
	/// A second tap before the next question has loaded, or a tap after the last heart, counts
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData("Quiz2")]
	[InlineData("Quiz3")]
	[InlineData("Quiz5")]
	public void TapsWhileTheNextQuestionLoadsOrAfterTheEndCountNothing(string game){
		Start();
		Do("play " + game + " 1 1");
		GameObject right = Player.Find(game + "/answer" + Right(game) + "/button");
		// The second Host.Click follows at once with no show in between, so it arrives before the
		// next question loads; the counter at 2/5 shows that only one tap was counted.
		Host.Click(right);
		Host.Click(right);
		Do("show");
		Assert.Equal("2/5", Text(game + "/processNumber"));
		// Three wrong answers use up the hearts and end the game.
		for(int i = 0; i < 3; i++){
			Answer(game, false);
		}
		Assert.Equal(11, Global._screenId);
		Answer(game, true);
		Assert.Equal("2/5", Text(game + "/processNumber"));
		Assert.Equal("1/5", Text("QuizComplete/labelNumberCorrect"));
	}

	[Fact]
	public void TheLastHeartEndsAGameWithTheScoreSoFar(){
		Start();
		Do("play Quiz2 1 1");
		Answer("Quiz2", true);
		for(int i = 0; i < 3; i++){
			Answer("Quiz2", false);
		}
		Assert.Equal(11, Global._screenId);
		Assert.Equal("1/5", Text("QuizComplete/labelNumberCorrect"));
		// Quiz8x is played without a new Start, so it has to reset its own hearts and score; two
		// right and three wrong answers leave hp0 and 2/6.
		Do("play Quiz8x 1 1");
		Answer("Quiz8x", true);
		Answer("Quiz8x", true);
		for(int i = 0; i < 3; i++){
			Answer("Quiz8x", false);
		}
		Assert.Equal("hp0", Picture("Quiz8x/heart").texture.name);
		Assert.Equal("2/6", Text("QuizComplete/labelNumberCorrect"));
	}

	/// <summary>
	/// Types the current answer on the tiles and presses OK.
	/// </summary>
	static void Spell(string game){
		// The answer is read by reflection from the public static field of the type named after
		// the game, then uppercased to match the tile labels.
		string answer = (string)typeof(Global).Assembly.GetType(game).GetField("answer").GetValue(null);
		foreach(char c in answer.ToUpper()){
			Do("click " + Tile(game, c));
		}
		Do("click " + game + "/ok");
	}

	/// <summary>
	/// Returns the first of the twelve letter tiles whose label is c, so a repeated letter maps to
	/// the same tile each time.
	/// </summary>
	static string Tile(string game, char c){
		for(int i = 0; i < 12; i++){
			if(Text(game + "/letter" + i + "/label") == c.ToString()){
				return game + "/letter" + i;
			}
		}
		throw new Exception("no tile holds " + c);
	}
}
