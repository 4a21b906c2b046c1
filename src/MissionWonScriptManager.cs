/*
 * Runs once as the win screen opens: Start pays the reward, unlocks the following mission and
 * makes it the new selection, then shows the time spent and the next objective. It reads
 * EarnedCash and MissionSelected as written by the mission select screen, then rewrites both so
 * NextMissionButton can load build index 4 straight into the next mission.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.Advertisements;

public class MissionWonScriptManager : MonoBehaviour {

    public Text CurrentCash;
    public Text Reward;
    private int missionReward;
    private int tempPlayerCash;
    private int playerCash;
    //call this variable to increment in next mission
    private int nextMission;
    private float totalTimeSpent;
    public Text timeSpent;

    public Text nextMissionObj;
    private int missionSelected;

    // Use this for initialization
    void Start() {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();

        Reward.text = ""+PlayerPrefs.GetInt("EarnedCash");
        missionReward = PlayerPrefs.GetInt("EarnedCash");
        tempPlayerCash = PlayerPrefs.GetInt("CurrentCash");
        // For example, EarnedCash 500 plus CurrentCash 1200 saves 1700.
        playerCash = missionReward + tempPlayerCash;
        PlayerPrefs.SetInt("CurrentCash", playerCash);
        PlayerPrefs.Save();
        CurrentCash.text = ""+playerCash;

        nextMission= PlayerPrefs.GetInt("MissionSelected");
        // At mission 12 the number is not advanced and nothing is unlocked, so MissionSelected
        // stays 12; from 5 it becomes 6 and mission6Locked is cleared.
        if (nextMission < 12)
        {
            nextMission++;
            PlayerPrefs.SetInt("mission" + nextMission + "Locked", 0);//unlocking next mission level
            PlayerPrefs.Save();
        }
        PlayerPrefs.SetInt("MissionSelected", nextMission);
        PlayerPrefs.Save();


        totalTimeSpent = PlayerPrefs.GetFloat("TotalTimeSpent");
        timeSpent.text = "" + Mathf.RoundToInt(totalTimeSpent);

        missionSelected = PlayerPrefs.GetInt("MissionSelected");
        nextMissionObj.text = PlayerPrefs.GetString("Mission" + missionSelected + "Objective");

        // EarnedCash is preset to the next mission's reward, so playing on carries that amount
        // without passing through mission select again.
        PlayerPrefs.SetInt("EarnedCash", PlayerPrefs.GetInt("Mission" + missionSelected + "Reward"));
        PlayerPrefs.Save();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();

        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

        // Update is called once per frame
        void Update() {

    }

    public void NextMissionButton() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // This repeats the value Start already saved; nextMission still holds the advanced number.
        PlayerPrefs.SetInt("MissionSelected", nextMission);
        PlayerPrefs.Save();

        Application.LoadLevel(4);
    }

    public void ButtonPressed() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Application.LoadLevel(0);
    }

	/// <summary>
	/// Uses the same store links as the lost screen, with numbers 1 to 3 each picking one page.
	/// </summary>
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
		Application.OpenURL (urlLink);
	}
}
