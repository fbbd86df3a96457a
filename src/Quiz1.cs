/*
 * Shows one card at a time from an XML resource. StartGame finds the QuizComplete-tagged object,
 * resets the counters and calls LoadDataXML, which parses the "name" elements of xml/<topic id>
 * and passes them to ProcessData. ProcessData copies the attributes of the node whose id attribute
 * equals id into the text elements, loads the picture and clip named by its short attribute, and
 * moves the progress bar. LoadDataXML then either ends the session, when id equals the node count,
 * or sets the next and back button textures for the current position.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(AudioSource))]
public class Quiz1 : MonoBehaviour
{
	public int id=0;
	public int ids=0;
	private XmlDocument xmlDoc = new XmlDocument();
	
	public GameObject image,kanji,romaji,hira,vie;

	public GameObject btn_next,btn_back;
	public GameObject quizComplete;
	private string imgLink, imgSound; 

	public AudioClip sound;
	public AudioClip finish;
	string tenFile;

	public GameObject processBar;
	public GameObject processNumber;
	public GameObject processBG;
	/// <summary>
	/// Node count of the loaded document, set in ProcessData and used as the divisor for the bar
	/// and as the label total.
	/// </summary>
	public int count;
	private float barUp;


	private void Awake ()
	{
	}

	private void ProcessDisplay ()
	{
		var r = this.processBar.guiTexture.pixelInset;
		r.width = this.barUp;
		this.processBar.guiTexture.pixelInset = r;

		// The label shows a one-based position, so id 2 with 9 cards reads 3/9.
		this.processNumber.guiText.text = (id + 1) + "/" + count;
	}

	private void SetProcess ()
	{
		this.barUp = 0;
		this.id = this.ids = 0;
	}

	private void StartGame ()
	{
		quizComplete = GameObject.FindGameObjectWithTag ("QuizComplete");

		this.SetProcess ();
		LoadDataXML ();
	}

	private void LoadDataXML ()
	{
		TextAsset asset = Resources.Load ("xml/" + Global._topicId, typeof(TextAsset)) as TextAsset;
		xmlDoc.LoadXml (asset.text);
		XmlNodeList nodes = xmlDoc.GetElementsByTagName ("name");
		
		this.ProcessData (nodes);
		
		
		var btnnexttexture = btn_next.GetComponent (typeof(GUITexture)) as GUITexture;
		var btnbacktexture = btn_back.GetComponent (typeof(GUITexture)) as GUITexture;
		
		// Past the last card, every card counts as both total and correct. Any playing sound is
		// stopped, and the finish clip then plays at a 0.25 volume scale.
		if (id == nodes.Count) {
			
			Global._totalQuiz = nodes.Count;
			Global._correct = nodes.Count;
			quizComplete.GetComponent<QuizComplete> ().SendMessage ("SetComplete");
			if (audio.isPlaying) {
				audio.Stop ();
			}
			audio.PlayOneShot (finish, 0.25f);
			Global._screenId = 11;
		} else {		
			if (!btnnexttexture.enabled) {
				btnnexttexture.enabled = true;
			}
		}
		// The back texture is hidden only on the first card, id 0.
		if (id == 0) {
			btnbacktexture.enabled = false;
		} else {
			if (!btnbacktexture.enabled) {
				btnbacktexture.enabled = true;
			}
		}

		Debug.Log (Global._topicId + "." + Global._subTopicId);	
	}

	private void ProcessData (XmlNodeList nodes)
	{
		imgLink = "Assets/Datatest/anh" + Global._subTopicId + "/";
		imgSound = "Assets/Datatest/audio" + Global._subTopicId + "/";
		foreach (XmlNode nodo in nodes) {
			
			List<string> words = new List<string> ();
			// Only the node whose id attribute equals id is shown. If none matches, the labels,
			// texture and sound keep their previous values.
			if (nodo.Attributes ["id"].Value == id.ToString ()) {
				words.Add (nodo.Attributes ["hiragana"].Value);
				words.Add (nodo.Attributes ["kanji"].Value);
				words.Add (nodo.Attributes ["romaji"].Value);
				words.Add (nodo.Attributes ["vie"].Value);
				words.Add (nodo.Attributes ["short"].Value);
				words.Add (nodo.Attributes ["eng"].Value);
				
				tenFile = words [4].ToString ();
				hira.guiText.text = words [0].ToString ();
				kanji.guiText.text = words [1].ToString ();
				romaji.guiText.text = words [2].ToString ();
				// Global._language 0 puts the vie attribute in the vie label, and any other value
				// puts the eng attribute there.
				if (Global._language == 0) {
					vie.guiText.text = words [3].ToString ();
				} else {
					vie.guiText.text = words [5].ToString ();
				}
				image.guiTexture.texture = (Texture2D)Resources.Load ("pictureaudio/picture/200/" + Global._topicId + "/" + tenFile, typeof(Texture2D));
				this.sound = (AudioClip)Resources.Load ("pictureaudio/audio/" + Global._topicId + "/" + tenFile, typeof(AudioClip));
				
			}
		}
		

		
		// The bar moves only while ids does not exceed id, and stops once it reaches the
		// background width. It is set from the card's place, width/count per card, e.g. 180 px
		// over 9 nodes is 60 px on the third card.
		if (ids <= id) {
			if (this.barUp < (this.processBG.guiTexture.pixelInset.width)) {
				this.count = nodes.Count;
				this.barUp = (this.processBG.guiTexture.pixelInset.width / count * (id + 1));
				this.ProcessDisplay ();
			}
		}
	}
	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
