/*
 * Checks the settings panel, the unit page, and the unit and lesson arrows of a game, reading
 * labels back after World commands. Several tests write stars straight into Global._data, where
 * for example index 11 is unit 1, lesson 1, and into Global._allStar. The screens show these
 * values only after they redraw.
 */
using UnityEngine;
using Xunit;
using static World;

public class MenuTests {
	[Fact]
	public void SettingsSwitchSoundLanguageMusicAndShowThePanel(){
		Start();
		Assert.Equal("ON", Text("GameSetting/sound"));
		Do("click GameSetting/btn_sound");
		Assert.Equal("OFF", Text("GameSetting/sound"));
		// The language switch also relabels the unit tiles behind the panel.
		Do("click GameSetting/btn_language");
		Assert.Equal(new[]{"Âm thanh", "TẮT", "Nhạc nền", "Nhạc nền 1", "Ngôn ngữ", "Tiếng Việt"},
			new[]{Text("GameSetting/label1"), Text("GameSetting/sound"), Text("GameSetting/label2"), Text("GameSetting/music"), Text("GameSetting/label3"), Text("GameSetting/language")});
		Assert.Equal("Bài 9", Text("Topic/topic8/name"));
		Do("click GameSetting/btn_musicBack");
		Assert.Equal("Nhạc nền 1", Text("GameSetting/music"));
		// Back on track 1 stays there, and three clicks forward stop at track 3.
		for(int i = 0; i < 3; i++){
			Do("click GameSetting/btn_musicNext");
		}
		Assert.Equal("Nhạc nền 3", Text("GameSetting/music"));
		// Switching back to English keeps the chosen track.
		Do("click GameSetting/btn_language");
		Assert.Equal("Music 3", Text("GameSetting/music"));
		Assert.Equal("Unit 9", Text("Topic/topic8/name"));
		Assert.DoesNotContain("GameSetting at", Do("show GameSetting"));
		Do("click GameSetting/showGameSetting");
		Assert.Contains("GameSetting at (0, 0, 3)", Do("show GameSetting"));
	}

	[Fact]
	public void UnitTilesShowProgressAndLockAndTurnPages(){
		Start();
		Global._data[11] = 3;
		Global._data[12] = 3;
		Global._data[16] = 1;
		Global._allStar = 30;
		// Back on the first page does not redraw, so the tile still shows the 0% from Start.
		Do("click Topic/btn_back");
		Assert.Equal("0%", Text("Topic/topic0/exp"));
		Do("click Topic/btn_next");
		// Each page holds nine units, so page two runs from Unit 10 to Unit 18.
		Assert.Equal("Unit 10", Text("Topic/topic0/name"));
		Assert.Equal("Unit 18", Text("Topic/topic8/name"));
		Do("click Topic/btn_back");
		Assert.Equal("Unit 1", Text("Topic/topic0/name"));
		// 7 stars of 15: 46%, and the bar 46% of the 200 px border.
		Assert.Equal("46%", Text("Topic/topic0/exp"));
		Assert.Equal(92, Picture("Topic/topic0/expBar").pixelInset.width);
		Assert.Equal("topicicon/1", Picture("Topic/topic0/image").texture.name);
		// Unit 4 opens at 30 stars, unit 5 at 40.
		Assert.Equal(0, Picture("Topic/topic3/lock").color.a);
		Assert.Equal("topicicon/4", Picture("Topic/topic3/image").texture.name);
		Assert.Equal(0.5f, Picture("Topic/topic4/lock").color.a);
		// A locked unit shows no icon texture.
		Assert.Null(Picture("Topic/topic4/image").texture);
	}

	[Fact]
	public void UnitArrowsStopAtTheStarsCapAndReloadTheGameOnLessonOne(){
		Start();
		Do("play Quiz1 1 2");
		// The game starts on lesson 2, so unit_next below also resets the lesson to 1 and reloads
		// Quiz1 with the new unit's words.
		Do("click unit_back");
		Assert.Equal("Unit 1", Text("SelectTopic"));
		Do("click unit_next");
		Assert.Equal("Unit 2", Text("SelectTopic"));
		Assert.Equal("Lesson 1", Text("SelectSubTopic"));
		Assert.Equal("みず", Text("Quiz1/hira"));
		// With no stars, the arrow stops at unit 3.
		Do("click unit_next");
		Do("click unit_next");
		Assert.Equal(3, Global._topicId);
		Assert.Equal("Unit 3", Text("SelectTopic"));
		Assert.Equal("やま", Text("Quiz1/hira"));
		Do("click unit_back");
		Assert.Equal("Unit 2", Text("SelectTopic"));
	}

	[Fact]
	public void LessonArrowsStopAtOneAndAtTheOpenLessons(){
		Start();
		Do("play Quiz3 1 1");
		// Both arrows stay on lesson 1 while it has no stars.
		Do("click lesson_back");
		Do("click lesson_next");
		Assert.Equal(1, Global._subTopicId);
		Assert.Equal("Lesson 1", Text("SelectSubTopic"));
		Global._data[11] = 1;
		Do("click lesson_next");
		Assert.Equal("Lesson 2", Text("SelectSubTopic"));
		Assert.Contains(Text("Quiz3/label_vie"), new[]{"con gấu", "con khỉ", "con lợn", "con voi", "con chuột"});
		Global._data[12] = 1;
		// A star on lesson 2 still leaves the arrow on lesson 2.
		Do("click lesson_next");
		Assert.Equal(2, Global._subTopicId);
		Do("click lesson_back");
		Assert.Equal("Lesson 1", Text("SelectSubTopic"));
		// Unit 2 has one word list, so a star on its lesson 1 opens nothing more.
		Do("click unit_next");
		Global._data[21] = 3;
		Do("click lesson_next");
		Assert.Equal(1, Global._subTopicId);
	}
}
