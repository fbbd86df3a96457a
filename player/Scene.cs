/*
 * Creates every object the player drives, each registering itself in Host.objects at creation, so
 * creation order is the order Player.Show lists objects and the order Player.Find searches them.
 * Build clears the world, makes the shared textures and clips, then builds the results panel, the
 * unit list (handed on to the settings panel) and the learning screen. Make, Button, Label and
 * Picture create objects with a parent and components. Set fills public fields by name for scripts
 * known only as a Type, and Child and Parts pick children by index, so the order in which each
 * builder creates children matters.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds in code the objects that the game's scenes hold, wired the way the scripts' fields,
/// names, tags and child orders require: the results panel, the unit list, the settings panel and
/// the learning screen with its eleven games.
/// </summary>
public static class Scene {
	/// <summary>
	/// Each array holds four textures from Textures, and every builder that runs after Build fills
	/// them reads the same arrays.
	/// </summary>
	static Texture2D[] hpTexture, starLevel;
	static AudioClip correct, wrong, finish;

	public static void Build(){
		// Emptying the world first means a second Build replaces the scene rather than adding to
		// it; it also wipes PlayerPrefs, so saved ratings are lost.
		Host.Clear();
		hpTexture = Textures("hp");
		starLevel = Textures("star");
		// Each clip's name is what AudioSource records when it plays, so these names are what the
		// sounds line of Show prints.
		correct = new AudioClip { name = "correct" };
		wrong = new AudioClip { name = "wrong" };
		finish = new AudioClip { name = "finish" };

		GameObject panel = Make("QuizComplete", null, typeof(QuizComplete));
		panel.tag = "QuizComplete";
		QuizComplete complete = panel.GetComponent<QuizComplete>();
		complete.label1 = Label("label1", panel);
		complete.label2 = Label("label2", panel);
		complete.labelNumberCorrect = Label("labelNumberCorrect", panel);
		complete.labelPercent = Label("labelPercent", panel);
		// A width of 100 lets Show list the star even before any texture is set, since Show lists
		// a picture that has a texture or a nonzero width.
		complete.labelStar = Picture("labelStar", panel, 100);
		complete.starLevel = starLevel;

		// BuildTopics must run first because the settings panel stores the unit list it returns.
		BuildSetting(BuildTopics());
		BuildLearning();
	}

	static GameObject BuildTopics(){
		GameObject list = Make("Topic", null, typeof(ManagerTopic));
		ManagerTopic manager = list.GetComponent<ManagerTopic>();
		// Nine tiles match ManagerTopic.SetupTopic, which gives tile i the unit (page-1)*9+i+1, so
		// page 2, tile 0 shows unit 10.
		manager.topics = new GameObject[9];
		for(int i = 0; i < 9; i++){
			GameObject tile = manager.topics[i] = Make("topic"+i, list, typeof(Topic));
			Topic topic = tile.GetComponent<Topic>();
			topic.topicName = Label("name", tile);
			topic.topicImage = Picture("image", tile, 100);
			topic.topicImgLock = Picture("imgLock", tile, 100);
			topic.lockTopic = Picture("lock", tile, 40);
			topic.topicExp = Label("exp", tile);
			topic.topicExpBarBoder = Picture("expBarBorder", tile, 200);
			// Width 0 keeps the empty bar out of Show until something widens it.
			topic.topicExpBar = Picture("expBar", tile, 0);
		}
		// One button per enum value, named after that value, so the click path is Topic/ followed
		// by the value's name.
		foreach(PageTopicButtons.button b in Enum.GetValues(typeof(PageTopicButtons.button))){
			PageTopicButtons page = Button(b.ToString(), list, typeof(PageTopicButtons)).GetComponent<PageTopicButtons>();
			page.Topic = list;
			page.btn = b;
		}
		return list;
	}

	static void BuildSetting(GameObject topic){
		GameObject panel = Make("GameSetting", null, typeof(GameSetting));
		panel.tag = "GameSetting";
		// Off screen until showGameSetting moves it.
		panel.transform.position = new Vector3(0, 10, 3);
		GameSetting setting = panel.GetComponent<GameSetting>();
		setting.label1 = Label("label1", panel);
		setting.sound = Label("sound", panel);
		setting.label2 = Label("label2", panel);
		setting.music = Label("music", panel);
		setting.label3 = Label("label3", panel);
		setting.language = Label("language", panel);
		setting.topic = topic;
		// As with the unit list, each value gets a button at GameSetting/ followed by the value's
		// name.
		foreach(ButtonGameSetting.setting s in Enum.GetValues(typeof(ButtonGameSetting.setting))){
			Button(s.ToString(), panel, typeof(ButtonGameSetting)).GetComponent<ButtonGameSetting>().btns = s;
		}
	}

	static void BuildLearning(){
		// Both scripts sit on one object, so SendMessage("SetupLearningGame") and the arrows'
		// learning and subTopic fields all reach the same place.
		GameObject learning = Make("Learning", null, typeof(ManagerLearningGame), typeof(ManagerSubTopic));
		GameObject selectTopic = Make("SelectTopic", null, typeof(GUIText), typeof(SelectTopic));
		selectTopic.GetComponent<SelectTopic>().nameTopic = selectTopic;
		GameObject selectSubTopic = Make("SelectSubTopic", null, typeof(GUIText), typeof(SelectSubTopic));
		selectSubTopic.GetComponent<SelectSubTopic>().nameSubTopic = selectSubTopic;
		foreach(ChangeNameTopic.select s in Enum.GetValues(typeof(ChangeNameTopic.select))){
			// Substring(4) drops the first four characters of the value's name, so a value named
			// abcdNext gives unit_Next; a name shorter than four characters makes Substring throw.
			ChangeNameTopic arrow = Button("unit_"+s.ToString().Substring(4), null, typeof(ChangeNameTopic)).GetComponent<ChangeNameTopic>();
			arrow.btn = s;
			arrow.nameTopic = selectTopic;
			arrow.nameSubTopic = selectSubTopic;
			arrow.learning = learning;
		}
		foreach(ChangeNameSubTopic.select s in Enum.GetValues(typeof(ChangeNameSubTopic.select))){
			ChangeNameSubTopic arrow = Button("lesson_"+s.ToString().Substring(4), null, typeof(ChangeNameSubTopic)).GetComponent<ChangeNameSubTopic>();
			arrow.btn = s;
			arrow.nameSubTopic = selectSubTopic;
			arrow.learning = learning;
			arrow.subTopic = learning;
		}

		// The play command finds a game by name with Array.FindIndex, so its position in the list
		// below becomes Global._gameId: play Quiz4 1 2 gives index 5.
		ManagerLearningGame manager = learning.GetComponent<ManagerLearningGame>();
		manager.selectTopic = selectTopic;
		manager.selectSubTopic = selectSubTopic;
		// Global._gameId is the index in this list.
		manager.games = new GameObject[]{
			BuildQuiz1(),
			BuildChoice("Quiz2", typeof(Quiz2), typeof(AnswerButton2)),
			BuildChoiceX("Quiz2x", "Quiz2", typeof(Quiz2x), typeof(AnswerButton2x), "quiz8"),
			BuildChoice("Quiz3", typeof(Quiz3), typeof(AnswerButton3)),
			BuildChoiceX("Quiz3x", "Quiz3", typeof(Quiz3x), typeof(AnswerButton3x), "quiz5"),
			BuildQuiz4(),
			BuildChoice("Quiz5", typeof(Quiz5), typeof(AnswerButton5)),
			BuildChoiceX("Quiz5x", "Quiz5", typeof(Quiz5x), typeof(AnswerButton5x), "quiz5"),
			BuildSpelling("Quiz6", typeof(Quiz6), typeof(letter), typeof(ok)),
			BuildSpelling("Quiz7", typeof(Quiz7), typeof(letter7), typeof(ok7)),
			BuildChoiceX("Quiz8x", "Quiz8", typeof(Quiz8x), typeof(AnswerButton8x), "quiz8")
		};
		// Inactive games get no Start or Update from Host.Frame, and their children count as
		// inactive too, so Show lists none of them until SetupLearningGame activates the chosen
		// one.
		foreach(GameObject game in manager.games){
			game.SetActive(false);
		}
	}

	static GameObject BuildQuiz1(){
		GameObject game = Make("Quiz1", null, typeof(Quiz1));
		Quiz1 quiz = game.GetComponent<Quiz1>();
		quiz.image = Picture("image", game, 200);
		quiz.hira = Label("hira", game);
		quiz.kanji = Label("kanji", game);
		quiz.romaji = Label("romaji", game);
		quiz.vie = Label("vie", game);
		quiz.finish = finish;
		quiz.processBar = Picture("processBar", game, 0);
		quiz.processBG = Picture("processBg", game, 180);
		quiz.processNumber = Label("processNumber", game);
		// Buttons are stored at each enum value's number, so the enum's values must be 0 to 2.
		GameObject[] buttons = new GameObject[3];
		foreach(ButtonQuiz1.buttons b in Enum.GetValues(typeof(ButtonQuiz1.buttons))){
			buttons[(int)b] = Button(b.ToString(), game, typeof(ButtonQuiz1));
			buttons[(int)b].GetComponent<ButtonQuiz1>().btns = b;
			buttons[(int)b].GetComponent<ButtonQuiz1>().Quiz1 = game;
		}
		quiz.btn_next = buttons[(int)ButtonQuiz1.buttons.btn_next];
		quiz.btn_back = buttons[(int)ButtonQuiz1.buttons.btn_back];
		return game;
	}

	/// <summary>
	/// Quiz2, Quiz3 and Quiz5: a question, four answers whose buttons call OnClickAnswer1 to 4.
	/// </summary>
	static GameObject BuildChoice(string name, Type quizType, Type buttonType){
		GameObject game = Make(name, null, quizType);
		// The type is only known at run time, so fields are filled by name through Set.
		Component quiz = game.GetComponent(quizType);
		Set(quiz, "question", Label("question", game));
		// Quiz2 gets no label_vie or image; instead it gets image1 to image4 from each answer's
		// picture below.
		if(quizType != typeof(Quiz2)){
			Set(quiz, "label_vie", Label("label_vie", game));
			Set(quiz, "image", Picture("image", game, 200));
		}
		GameObject[] answers = Answers(game, buttonType);
		for(int i = 0; i < 4; i++){
			// Index 0 is the button because Answers creates button, picture, label and kanji in
			// that order.
			Component button = Child(answers[i], 0).GetComponent(buttonType);
			Set(button, "Quiz", game);
			// Enum.ToObject turns slot i into the button type's btns value; for AnswerButton5, i =
			// 2 gives answer3, which calls OnClickAnswer3.
			Set(button, "btns", Enum.ToObject(buttonType.GetField("btns").FieldType, i));
			if(quizType == typeof(Quiz2)){
				Set(quiz, "image"+(i+1), Child(answers[i], 1));
			}
		}
		// Index 2 takes each answer's label child.
		Set(quiz, "answers", Parts(answers, 2));
		// With null, processBg is still created but assigned to no field.
		Progress(quiz, null, "heart", "heartIcon");
		Set(quiz, "correct", correct);
		Set(quiz, "wrong", wrong);
		Set(quiz, "finish", finish);
		if(quizType == typeof(Quiz5)){
			Set(Button("sound", game, typeof(AudioSource), typeof(ButtonSound5)).GetComponent<ButtonSound5>(), "Quiz", game);
		}
		return game;
	}

	/// <summary>
	/// Quiz2x, Quiz3x, Quiz5x and Quiz8x: four answers whose buttons find the game by its tag and
	/// their slot by their parent's name.
	/// </summary>
	static GameObject BuildChoiceX(string name, string tag, Type quizType, Type buttonType, string quizField){
		GameObject game = Make(name, null, typeof(AudioSource), quizType);
		// The tag is the base quiz's name; FindGameObjectWithTag returns only active objects, and
		// only one game is active at a time.
		game.tag = tag;
		Component quiz = game.GetComponent(quizType);
		GameObject[] answers = Answers(game, buttonType);
		foreach(GameObject answer in answers){
			// The button's field receives the quiz component itself, not its object; the field
			// name differs per button type, quiz8 or quiz5.
			Set(Child(answer, 0).GetComponent(buttonType), quizField, quiz);
		}
		// buttons gets the answer holders rather than their button children.
		Set(quiz, "buttons", answers);
		Progress(quiz, "processBg", "hpBar", "hpTexture");
		Set(quiz, "correctSound", correct);
		Set(quiz, "wrongSound", wrong);
		Set(quiz, "finishSound", finish);
		if(quizType == typeof(Quiz2x)){
			Set(quiz, "label_questionHira", Label("label_questionHira", game));
			Set(quiz, "label_questionKanji", Label("label_questionKanji", game));
		}
		if(quizType == typeof(Quiz3x)){
			Set(quiz, "label_vie", Label("label_vie", game));
			Set(quiz, "label_img", Picture("label_img", game, 200));
		}
		// Only Quiz5x and Quiz8x get a sound button; every other type yields null and skips it.
		Type sound = quizType == typeof(Quiz5x) ? typeof(ButtonSound5x) : quizType == typeof(Quiz8x) ? typeof(ButtonSound8x) : null;
		if(sound != null){
			Set(Button("sound", game, typeof(AudioSource), sound).GetComponent(sound), "Quiz", game);
		}
		return game;
	}

	/// <summary>
	/// Quiz4: the columns left (left0 to left5) and right (right0 to right5) are the game's first
	/// two children; each tile holds its background, its word and, on the left, the kanji.
	/// </summary>
	static GameObject BuildQuiz4(){
		GameObject game = Make("Quiz4", null, typeof(Quiz4));
		game.tag = "Quiz4";
		Quiz4 quiz = game.GetComponent<Quiz4>();
		GameObject leftColumn = Make("left", game);
		GameObject rightColumn = Make("right", game);
		quiz.left = new GameObject[6];
		quiz.right = new GameObject[6];
		for(int i = 0; i < 6; i++){
			// The tile itself carries the left script and sits under the left column, at the path
			// Quiz4/left/left0 for i = 0.
			quiz.left[i] = Button("left"+i, leftColumn, typeof(left));
			Picture("background", quiz.left[i], 150);
			Label("hira", quiz.left[i]);
			Label("kanji", quiz.left[i]);
			quiz.right[i] = Button("right"+i, rightColumn, typeof(right));
			Picture("background", quiz.right[i], 150);
			Label("meaning", quiz.right[i]);
		}
		Progress(quiz, "processBg", "hpBar", "hpTexture");
		quiz.correctSound = correct;
		quiz.wrongSound = wrong;
		quiz.finishSound = finish;
		return game;
	}

	/// <summary>
	/// Quiz6 and Quiz7: twelve letter tiles, the typed word, del and OK; Quiz6 shows a picture,
	/// Quiz7 plays the word and has a replay button.
	/// </summary>
	static GameObject BuildSpelling(string name, Type quizType, Type letterType, Type okType){
		GameObject game = Make(name, null, quizType);
		Component quiz = game.GetComponent(quizType);
		Set(quiz, "image", Picture("image", game, 200));
		Set(quiz, "label_vie", Label("label_vie", game));
		GameObject[] letters = new GameObject[12];
		for(int i = 0; i < 12; i++){
			letters[i] = Button("letter"+i, game, letterType);
			Label("label", letters[i]);
		}
		Set(quiz, "letters", letters);
		Progress(quiz, "processBg", "heart", "heartIcon");
		// word gets no GUITexture and so cannot be tapped through Button's picture; del and ok are
		// buttons.
		Make("word", game, typeof(GUIText), typeof(word));
		Button("del", game, typeof(del));
		// The OK button, not the quiz, receives the game and the three clips.
		Component button = Button("ok", game, typeof(AudioSource), okType).GetComponent(okType);
		Set(button, "Quiz", game);
		Set(button, "correct", correct);
		Set(button, "wrong", wrong);
		Set(button, "finish", finish);
		if(quizType == typeof(Quiz7)){
			Button("sound", game, typeof(AudioSource), typeof(ButtonSound7)).GetComponent<ButtonSound7>().Quiz = game;
		}
		return game;
	}

	/// <summary>
	/// answer0 to answer3, each holding its button, picture, label and kanji label, in that order.
	/// </summary>
	static GameObject[] Answers(GameObject game, Type buttonType){
		GameObject[] answers = new GameObject[4];
		for(int i = 0; i < 4; i++){
			answers[i] = Make("answer"+i, game);
			Button("button", answers[i], buttonType);
			Picture("picture", answers[i], 100);
			Label("label", answers[i]);
			Label("kanji", answers[i]);
		}
		return answers;
	}

	/// <summary>
	/// The progress bar (processBar over processBg, 180 px wide), the counter and the hearts.
	/// </summary>
	static void Progress(Component quiz, string background, string heart, string heartIcon){
		// Progress runs after the other children are made, so its objects come after them in child
		// order and do not shift the indices Child uses.
		GameObject game = quiz.gameObject;
		Set(quiz, "processBar", Picture("processBar", game, 0));
		GameObject bg = Picture("processBg", game, 180);
		if(background != null){
			Set(quiz, background, bg);
		}
		Set(quiz, "processNumber", Label("processNumber", game));
		// The field names differ per game (heart or hpBar, heartIcon or hpTexture), but every game
		// gets the same four hp textures.
		Set(quiz, heart, Picture("heart", game, 60));
		Set(quiz, heartIcon, hpTexture);
	}

	/// <summary>
	/// Sets a script's public field by name, as a Unity scene does; a field that is not there is a
	/// wiring fault.
	/// </summary>
	static void Set(Component script, string field, object value){
		// GetField(string) finds only public fields, so a private or misspelled name throws here
		// and stops Build; a value of the wrong type makes SetValue throw instead.
		FieldInfo info = script.GetType().GetField(field);
		if(info == null){
			throw new MissingFieldException(script.GetType().Name, field);
		}
		info.SetValue(script, value);
	}

	static GameObject Make(string name, GameObject parent, params Type[] types){
		GameObject o = new GameObject(name);
		if(parent != null){
			// Setting parent appends to the parent's children list, so child index equals creation
			// order under that parent.
			o.transform.parent = parent.transform;
		}
		foreach(Type type in types){
			o.AddComponent(type);
		}
		return o;
	}

	static GameObject Button(string name, GameObject parent, params Type[] types){
		GameObject o = Make(name, parent, types);
		// The GUITexture has no texture and a zero-width inset, so Show does not list a bare
		// button, yet it is enabled, so Host.Click accepts taps on it.
		o.AddComponent<GUITexture>();
		return o;
	}

	static GameObject Label(string name, GameObject parent){
		return Make(name, parent, typeof(GUIText));
	}

	static GameObject Picture(string name, GameObject parent, float width){
		GameObject o = Make(name, parent, typeof(GUITexture));
		// Height is fixed at 20; only the width matters to Show, and a width of 0 keeps the
		// picture unlisted.
		o.guiTexture.pixelInset = new Rect(0, 0, width, 20);
		return o;
	}

	static GameObject Child(GameObject parent, int index){
		// An index past the last child throws ArgumentOutOfRangeException.
		return parent.transform.GetChild(index).gameObject;
	}

	static GameObject[] Parts(GameObject[] parents, int index){
		GameObject[] parts = new GameObject[parents.Length];
		for(int i = 0; i < parents.Length; i++){
			parts[i] = Child(parents[i], index);
		}
		return parts;
	}

	static Texture2D[] Textures(string name){
		Texture2D[] textures = new Texture2D[4];
		for(int i = 0; i < 4; i++){
			// Names run name0 to name3, such as hp0 to hp3, and Show prints a texture's name in
			// brackets.
			textures[i] = new Texture2D { name = name+i };
		}
		return textures;
	}
}
