// Stand-in for the Unity engine (not Unity itself): labels, pictures, sounds, assets, saved
// settings and the small value types that the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	/// <summary>
	/// Plays nothing aloud: it notes each clip it plays in played, which the player shows.
	/// </summary>
	public class AudioSource : Behaviour {
		public static readonly List<string> played = new List<string>();
		public AudioClip clip;
		public bool isPlaying;

		public void Play(){
			isPlaying = true;
			played.Add(clip == null ? "(none)" : clip.name);
		}
		public void Stop(){
			isPlaying = false;
		}
		public void PlayOneShot(AudioClip clip){
			PlayOneShot(clip, 1f);
		}
		public void PlayOneShot(AudioClip clip, float volumeScale){
			played.Add(clip == null ? "(none)" : clip.name);
		}
	}

	/// <summary>
	/// Reads the folder Resources beside the program: a TextAsset from path.xml or path.txt; a
	/// Texture2D or AudioClip, named after its path, where path.png or path.wav is there; else null.
	/// </summary>
	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance){
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(systemTypeInstance == typeof(TextAsset)){
				foreach(string extension in new string[]{".xml", ".txt"}){
					if(File.Exists(file + extension)) return new TextAsset { name = path, text = File.ReadAllText(file + extension) };
				}
				return null;
			}
			if(!File.Exists(file + (systemTypeInstance == typeof(AudioClip) ? ".wav" : ".png"))) return null;
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	/// <summary>
	/// Keeps ints in memory for as long as the world lasts.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key){
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value){
			ints[key] = value;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.Error.WriteLine(message);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString(){
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent(Type type){
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
