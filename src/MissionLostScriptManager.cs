/*
 * Shows the result screen after a failed mission. Start resumes music, displays the saved cash and
 * TotalTimeSpent rounded to whole seconds, then requests a cross-promotion and an interstitial ad.
 * The buttons play the click sound and load build index 0 or 4, and gameClicked opens one of three
 * store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionLostScriptManager : MonoBehaviour {

    public Text currentCash;
    private float timeSpent;
    public Text displayTime;

    // Use this for initialization
    void Start() {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
        currentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");
        timeSpent = PlayerPrefs.GetFloat("TotalTimeSpent");
        // RoundToInt gives the nearest whole number, so 83.6 becomes 84.
        displayTime.text = "" + Mathf.RoundToInt(timeSpent);

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();

        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();

    }

    // Update is called once per frame
    void Update() {

    }

    public void MenuButtonPressed() { 
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        Application.LoadLevel(0);
    }
    public void ReplayButtonPressed() { 

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Application.LoadLevel(4);
    }

	public void gameClicked (int gamenumber){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		string urlLink= "";
		if (gamenumber == 1) {
			urlLink = "https://play.google.com/store/apps/details?id=com.example.game.one";	
		} else if (gamenumber == 2) {
			urlLink = "https://play.google.com/store/apps/details?id=com.example.game.two";	
		} else if (gamenumber == 3) {
			urlLink = "https://play.google.com/store/apps/details?id=com.example.game.three";	
		}
		// A gamenumber other than 1, 2 or 3 leaves urlLink as it was initialized before this call.
		Application.OpenURL (urlLink);
	}
}
