/*
 * Shows the end-of-quiz results and saves the best star rating. Start prepares a hidden banner ad.
 * SetComplete shows the banner, computes a percentage and a star level from Global._correct and
 * Global._totalQuiz, and stores the stars if they beat the saved record.
 */
using UnityEngine;

public class QuizComplete : MonoBehaviour {

	private float _result;
	public GameObject labelNumberCorrect;
	public GameObject labelHint;
	public GameObject labelPercent;
	public GameObject labelStar;
	public GameObject label1;
	public GameObject label2;
	public Texture2D[] starLevel;
	
	void Start () {
		// The banner is requested now but stays hidden until SetComplete.
		AdMobPlugin.CreateBannerView ("YOUR_ADMOB_AD_UNIT_ID", AdMobPlugin.AdSize.SmartBanner, false);
		AdMobPlugin.RequestBannerAd(false);
		AdMobPlugin.HideBannerView();
	}

	void Update () {

	}

	public void SetComplete()
	{
		AdMobPlugin.ShowBannerView();
		if(Global._language == 0)
		{
			label1.guiText.text = "HOÀN THÀNH";
			label2.guiText.text = "TRẢ LỜI ĐÚNG";
		}
		else
		{
			label1.guiText.text = "COMPLETE";
			label2.guiText.text = "CORRECT";
		}
		int result;
		int r = PlayerPrefs.GetInt("game"+ Global._topicId.ToString() + Global._subTopicId.ToString() + Global._gameId.ToString());

		// The integer division happens before the float cast, so 7 of 9 gives 77 rather than 77.8,
		// which is two stars.
		_result =(float)(Global._correct*100/Global._totalQuiz);
		labelNumberCorrect.guiText.text = Global._correct +"/"+ Global._totalQuiz;
		labelPercent.guiText.text = _result.ToString("F0") +"%";
		if(_result >= 90)
		{
			labelStar.guiTexture.texture = starLevel[3];
			result = 3;
		}
		else if(_result >= 60 && _result < 90)
		{
			labelStar.guiTexture.texture = starLevel[2];
			result = 2;
		}
		else if(_result >= 30 && _result < 60)
		{

			labelStar.guiTexture.texture = starLevel[1];
			result = 1;
		}
		else
		{
			labelStar.guiTexture.texture = starLevel[0];
			result = 0;
		}
		// Stars are saved only when they improve on the record; a missing key reads as 0.
		if(result > r)
		{
			PlayerPrefs.SetInt("game"+ Global._topicId.ToString() + Global._subTopicId.ToString() + Global._gameId.ToString(), result);
			Global.SaveData();
		}
		// The counters are cleared so the next quiz starts from zero.
		Global._correct = 0;
		Global._totalQuiz = 0;
	}
}
