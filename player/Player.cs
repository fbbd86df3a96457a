using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the scene, runs its frames and reads typed commands, one a
/// line: click PATH, play GAME UNIT LESSON, show [PATH].
/// </summary>
public static class Player {
	static Dictionary<GameObject, string> placed = new Dictionary<GameObject, string>();

	static void Main(){
		Start();
		Console.WriteLine("Commands: click PATH | play GAME UNIT LESSON | show [PATH]");
		string line;
		while((line = Console.ReadLine()) != null){
			try{
				string output = Do(line);
				if(output != ""){
					Console.WriteLine(output);
				}
			}catch(Exception e){
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Builds the scene and lets its first second run, so every script has started.
	/// </summary>
	public static void Start(){
		Scene.Build();
		placed.Clear();
		foreach(GameObject o in Host.objects){
			placed[o] = o.transform.position.ToString();
		}
		Wait();
	}

	/// <summary>
	/// Runs one command, then one second of game time, as before a person's next tap.
	/// </summary>
	public static string Do(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string output = "";
		if(words.Length == 2 && words[0] == "click"){
			GameObject target = Find(words[1]);
			if(target == null){
				return "no object at " + words[1];
			}
			if(!Host.Click(target)){
				output = words[1] + " is hidden and takes no tap";
			}
		}else if(words.Length == 4 && words[0] == "play"){
			GameObject learning = Find("Learning");
			int game = Array.FindIndex(learning.GetComponent<ManagerLearningGame>().games, g => g.name == words[1]);
			int unit, lesson;
			if(game < 0 || !int.TryParse(words[2], out unit) || !int.TryParse(words[3], out lesson)){
				return "no game " + words[1] + " " + words[2] + " " + words[3];
			}
			Global._gameId = game;
			Global._topicId = unit;
			Global._subTopicId = lesson;
			learning.SendMessage("SetupLearningGame");
		}else if(words.Length <= 2 && words.Length > 0 && words[0] == "show"){
			output = Show(words.Length == 2 ? words[1] : null);
		}else{
			return "unknown command: " + line;
		}
		Wait();
		return output;
	}

	public static GameObject Find(string path){
		return Host.objects.Find(o => Path(o) == path);
	}

	static string Path(GameObject o){
		return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
	}

	static void Wait(){
		for(int i = 0; i < 20; i++){
			Host.Frame(0.05f);
		}
	}

	/// <summary>
	/// The active labels that hold text and pictures that have a texture or a width, under path or
	/// everywhere, the objects moved since the start, the sounds played since the last show, the
	/// banner and Global._screenId.
	/// </summary>
	static string Show(string under){
		StringBuilder s = new StringBuilder();
		foreach(GameObject o in Host.objects){
			string path = Path(o);
			if(!o.activeInHierarchy || (under != null && path != under && !path.StartsWith(under + "/"))){
				continue;
			}
			GUIText label = o.guiText;
			if(label != null && label.enabled && label.text != ""){
				s.AppendLine(path + ": " + label.text);
			}
			GUITexture picture = o.guiTexture;
			if(picture != null && picture.enabled && (picture.texture != null || picture.pixelInset.width != 0)){
				s.AppendLine(path + ": [" + (picture.texture == null ? "" : picture.texture.name) + "] width " + picture.pixelInset.width + " alpha " + picture.color.a);
			}
			if(placed[o] != o.transform.position.ToString()){
				s.AppendLine(path + " at " + o.transform.position);
			}
		}
		s.AppendLine("sounds: " + string.Join(", ", AudioSource.played));
		AudioSource.played.Clear();
		s.AppendLine("banner: " + (AdMobPlugin.bannerShown ? "shown" : "hidden"));
		s.Append("screen: " + Global._screenId);
		return s.ToString();
	}
}
