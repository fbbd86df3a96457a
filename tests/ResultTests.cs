/*
 * Checks the results panel shown on screen 11: count, percent, stars, translated labels and the
 * banner, and how the best rating is stored and summed. PlayQuiz2 plays a full Quiz2 run after a
 * chosen number of wrong answers. The threshold test calls SetComplete directly after setting
 * Global._correct and Global._totalQuiz.
 */
using UnityEngine;
using Xunit;
using static World;

public class ResultTests {
	/// <summary>
	/// Plays Quiz2 on unit 1, lesson 1 with the given number of wrong answers first.
	/// </summary>
	static void PlayQuiz2(int wrong){
		Do("play Quiz2 1 1");
		for(int i = 0; i < wrong; i++){
			Answer("Quiz2", false);
		}
		for(int i = 0; i < 10 && Global._screenId != 11; i++){
			Answer("Quiz2", true);
		}
		// Resetting the screen id lets the next PlayQuiz2 run, because its loop stops on 11.
		Global._screenId = 0;
	}

	[Fact]
	public void ResultsShowCountPercentStarsAndTheBanner(){
		Start();
		Assert.Contains("banner: hidden", Do("show"));
		PlayQuiz2(1);
		// One wrong and four right give 4/5, which is 80%, between 60 and 90, so two stars.
		Assert.Equal(new[]{"COMPLETE", "CORRECT", "4/5", "80%"},
			new[]{Text("QuizComplete/label1"), Text("QuizComplete/label2"), Text("QuizComplete/labelNumberCorrect"), Text("QuizComplete/labelPercent")});
		Assert.Equal("star2", Picture("QuizComplete/labelStar").texture.name);
		Assert.Contains("banner: shown", Do("show"));
		Do("click GameSetting/btn_language");
		Do("play Quiz4 1 1");
		Do("click Quiz4/left/left0");
		// Three wrong pairs use up the hearts, giving 0/6, 0% and no stars, with the labels in
		// Vietnamese.
		for(int i = 0; i < 3; i++){
			Do("click Quiz4/right/right" + (Quiz4.answer[0] + 1) % 6);
		}
		Assert.Equal(new[]{"HOÀN THÀNH", "TRẢ LỜI ĐÚNG", "0/6", "0%"},
			new[]{Text("QuizComplete/label1"), Text("QuizComplete/label2"), Text("QuizComplete/labelNumberCorrect"), Text("QuizComplete/labelPercent")});
		Assert.Equal("star0", Picture("QuizComplete/labelStar").texture.name);
	}

	[Fact]
	public void StarsFollowThe90And60And30PercentThresholds(){
		Start();
		QuizComplete complete = Player.Find("QuizComplete").GetComponent<QuizComplete>();
		foreach(int correct in new[]{90, 89, 60, 59, 30, 29}){
			Global._correct = correct;
			Global._totalQuiz = 100;
			complete.SetComplete();
			Assert.Equal(correct + "%", Text("QuizComplete/labelPercent"));
			Assert.Equal("star" + (correct >= 90 ? 3 : correct >= 60 ? 2 : correct >= 30 ? 1 : 0), Picture("QuizComplete/labelStar").texture.name);
		}
	}

	[Fact]
	public void TheBestRatingIsKeptAndItsStarsOpenLessonsAndShowOnTheUnitTile(){
		Start();
		PlayQuiz2(1);
		Assert.Equal(2, Global._data[11]);
		Assert.Equal(2, Global._allStar);
		PlayQuiz2(3);
		// A worse run shows 0/5 but leaves the saved rating at 2, in Global and in PlayerPrefs.
		Assert.Equal("0/5", Text("QuizComplete/labelNumberCorrect"));
		Assert.Equal(2, Global._data[11]);
		Assert.Equal(2, PlayerPrefs.GetInt("game111"));
		PlayQuiz2(0);
		// A perfect run raises the rating to 3, and _allStar follows the best rating instead of
		// adding up the runs.
		Assert.Equal(3, Global._data[11]);
		Assert.Equal(3, Global._allStar);
		Do("click lesson_next");
		Assert.Equal("Lesson 2", Text("SelectSubTopic"));
		// Turning the page and back redraws unit 1: 3 of 15 stars is 20%, and the bar is 40 of 200
		// px.
		Do("click Topic/btn_next");
		Do("click Topic/btn_back");
		Assert.Equal("20%", Text("Topic/topic0/exp"));
		Assert.Equal(40, Picture("Topic/topic0/expBar").pixelInset.width);
	}
}
