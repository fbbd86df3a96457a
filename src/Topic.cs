/*
 * One tile in the topic menu. It works out how many stars open its topic and whether the star
 * total reaches that number. It also computes a completion percentage from six entries in
 * Global._data and draws it as text and a bar. Start does this once. SetupDisplayTopic repeats it
 * and also sets the tile's icon, localized name and locked or unlocked look.
 */
using UnityEngine;
using System.Xml;

public class Topic : MonoBehaviour {

	public int topicId;
	/// <summary>
	/// Topics 1 to 3 open at 0 stars and topic n from 4 to 18 at (n−1)×10; any other id keeps the
	/// Inspector value.
	/// </summary>
	public int numberStarUnlock;
	public bool isUnlock;
	public GameObject topicName;
	public GameObject topicImage;
	public GameObject topicExp;
	public GameObject topicExpBar;
	public GameObject lockTopic;
	public GameObject topicExpBarBoder;
	public GameObject topicImgLock;
	
	
	private string tenFile;
	private int count;
	private System.Xml.XmlDocument xmlDoc = new XmlDocument();
	private float exp;
	

	// Use this for initialization
	void Start () {
		switch (topicId){
			case 1: numberStarUnlock = 0;
			break;
			case 2: numberStarUnlock = 0;
			break;
			case 3: numberStarUnlock = 0;
			break;
			case 4: numberStarUnlock = 30;
			break;
			case 5: numberStarUnlock = 40;
			break;
			case 6: numberStarUnlock = 50;
			break;
			case 7: numberStarUnlock = 60;
			break;
			case 8: numberStarUnlock = 70;
			break;
			case 9: numberStarUnlock = 80;
			break;
			case 10: numberStarUnlock = 90;
			break;
			case 11: numberStarUnlock = 100;
			break;
			case 12: numberStarUnlock = 110;
			break;
			case 13: numberStarUnlock = 120;
			break;
			case 14: numberStarUnlock = 130;
			break;
			case 15: numberStarUnlock = 140;
			break;
			case 16: numberStarUnlock = 150;
			break;
			case 17: numberStarUnlock = 160;
			break;
			case 18: numberStarUnlock = 170;
			break;
					
		}
		count = 0;
		for(int i=1; i<7 ; i++){
			// Reads entries topicId*10+1 through topicId*10+6; for example topic 4 sums indices 41
			// to 46.
			count +=Global._data[topicId*10+i];
		}
		if(Global._allStar >= numberStarUnlock){
			isUnlock = true;
		}
		else{
			isUnlock = false;
		}
		// count*100/15 is integer division done before the result becomes a float, so a count of 7
		// gives 46 and the text shows 46%.
		exp = (count*100/15);
		topicExp.guiText.text = exp.ToString("F0")+"%";
		Rect rect = topicExpBar.guiTexture.pixelInset;
		// The bar is that percentage of the border's width; for example 46% of 200 pixels is 92.
		rect.width = exp*topicExpBarBoder.guiTexture.pixelInset.width/100;
		topicExpBar.guiTexture.pixelInset = rect;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Same thresholds as Start, then the tile's name, icon and lock.
	/// </summary>
	void SetupDisplayTopic(){
		switch (topicId){
			case 1: numberStarUnlock = 0;
			break;
			case 2: numberStarUnlock = 0;
			break;
			case 3: numberStarUnlock = 0;
			break;
			case 4: numberStarUnlock = 30;
			break;
			case 5: numberStarUnlock = 40;
			break;
			case 6: numberStarUnlock = 50;
			break;
			case 7: numberStarUnlock = 60;
			break;
			case 8: numberStarUnlock = 70;
			break;
			case 9: numberStarUnlock = 80;
			break;
			case 10: numberStarUnlock = 90;
			break;
			case 11: numberStarUnlock = 100;
			break;
			case 12: numberStarUnlock = 110;
			break;
			case 13: numberStarUnlock = 120;
			break;
			case 14: numberStarUnlock = 130;
			break;
			case 15: numberStarUnlock = 140;
			break;
			case 16: numberStarUnlock = 150;
			break;
			case 17: numberStarUnlock = 160;
			break;
			case 18: numberStarUnlock = 170;
			break;
					
		}

		// Recomputed here so the tile reflects the star total and entries as they are now.
		count = 0;
		for(int i=1; i<7 ; i++){
			count +=Global._data[topicId*10+i];
		}
		if(Global._allStar >= numberStarUnlock){
			isUnlock = true;
		}
		else{
			isUnlock = false;
		}
		exp = (count*100/15);
		topicExp.guiText.text = exp.ToString("F0")+"%";
		Rect rect = topicExpBar.guiTexture.pixelInset;
		rect.width = exp*topicExpBarBoder.guiTexture.pixelInset.width/100;
		topicExpBar.guiTexture.pixelInset = rect;
		
		// The same icon goes on the overlay and, when the topic is unlocked, on the main image.
		Texture2D img = (Texture2D)Resources.Load("topicicon/"+topicId, typeof(Texture2D));
		topicImgLock.guiTexture.texture = img;
		if(Global._language == 0){
			topicName.guiText.text = "Bài "+topicId;
		}else{
			topicName.guiText.text = "Unit "+topicId;
		}
		
		// When unlocked, the overlay and lock are fully transparent and the icon is shown. When
		// locked, the main image is cleared, the icon is faint at alpha 0.25 and the lock is at
		// 0.5.
		if(isUnlock){
			topicImgLock.guiTexture.color = new Color (0.5f,0.5f,0.5f,0);
			topicImage.guiTexture.texture = img;
			lockTopic.guiTexture.color = new Color (0.5f,0.5f,0.5f,0);
		}
		else{
			topicImgLock.guiTexture.color = new Color (0.5f,0.5f,0.5f,0.25f);
			topicImage.guiTexture.texture = null;
			lockTopic.guiTexture.color = new Color (0.5f,0.5f,0.5f,0.5f);
		}
		
	}
}
