/*
 * Lets the player step through missions 1 to 12, unlock a locked one with saved cash, or start an
 * unlocked one. Next and Previous move currentMission and set the lock label. Update redraws the
 * objective, reward, cash and arrows from PlayerPrefs each frame. ButtonPressed either spends cash
 * or writes EarnedCash, MissionTime and MissionSelected before loading build index 2. All state
 * lives in PlayerPrefs, and MissionWonScriptManager later reads EarnedCash and MissionSelected
 * back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using SimpleJSON;

/// <summary>
/// Missions are numbered 1 to 12. currentMission builds the "Mission{n}Objective", "Mission{n}Reward" and
/// "Level{n}Time" keys and the lowercase "mission{n}Locked" flag.
/// </summary>
public class MissionSelectScriptManager : MonoBehaviour {

    public Text lockStatus;
    public Text nextLockedButton;

    public Text MissionObjective;
    public Text Reward;


    public Text CurrentCash;

    private int currentMission;
    public GameObject forwardArrow;
    public GameObject backArrow;

    // Use this for initialization
    void Start() {

        // The lock label starts hidden because mission 1 is the starting selection; it is only
        // reconsidered when Next, Previous or an unlock runs.
        lockStatus.gameObject.SetActive(false);

        currentMission = 1;
        // These tag lookups replace whatever objects were assigned to the public arrow fields in
        // the Inspector.
        forwardArrow = GameObject.FindGameObjectWithTag("forward arrow");
        backArrow = GameObject.FindGameObjectWithTag("back arrow");

        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();

    }

    // Update is called once per frame
    void Update() {

        // The text is refreshed every frame, so it follows currentMission and the cash change after an
        // unlock.
        MissionObjective.text = PlayerPrefs.GetString("Mission" + currentMission + "Objective");
        Reward.text =""+ PlayerPrefs.GetInt("Mission" + currentMission + "Reward");

        CurrentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");

        if (currentMission == 1) {
            backArrow.SetActive(false);
        }
        if (currentMission > 1)
        {
            backArrow.SetActive(true);
        }
        // The arrows keep currentMission within 1 to 12.
        if (currentMission == 12)
        {
            forwardArrow.SetActive(false);
        }
        if (currentMission < 12)
        {
            forwardArrow.SetActive(true);
        }

    }


    public void Next() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        currentMission += 1;
        // A flag of 1 means locked; a missing key reads as 0 from GetInt, so missions with no
        // saved flag count as unlocked.
        if (PlayerPrefs.GetInt("mission" + currentMission + "Locked") == 1) {
            lockStatus.gameObject.SetActive(true);
            nextLockedButton.text = "UNLOCK";
        } else {
            nextLockedButton.text = "NEXT";
            lockStatus.gameObject.SetActive(false);
        }
    }


    public void Previous() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        currentMission -= 1;
        if (PlayerPrefs.GetInt("mission" + currentMission + "Locked") == 1) {
            lockStatus.gameObject.SetActive(true);
            nextLockedButton.text = "UNLOCK";
        } else {
            nextLockedButton.text = "NEXT";
            lockStatus.gameObject.SetActive(false);
        }
    }


    public void ButtonPressed() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // A locked mission compares CurrentCash with the shared price bucksToUnlockMission.
        // Because the check is >=, 300 cash against a 250 price unlocks it, while 200 does not.
        if (PlayerPrefs.GetInt("mission" + currentMission + "Locked") == 1)
        {
            //this gets currentCash of player
            if (PlayerPrefs.GetInt("CurrentCash") >= PlayerPrefs.GetInt("bucksToUnlockMission"))
            {
                //for unlocking mission
                PlayerPrefs.SetInt("mission" + currentMission + "Locked", 0);
                PlayerPrefs.Save();

                //global object to remove bucks
                GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().removeBucks(PlayerPrefs.GetInt("bucksToUnlockMission"));

                //set to available text
                nextLockedButton.text = "NEXT";
                lockStatus.gameObject.SetActive(false);
            }
            else
            {
                // Without enough cash, the popup is shown first and then its heading and message
                // are filled, with each line looking up PopupCanvas by name again.
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().DisplayPopUp();
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpHeadingText.text = "Level Locked";
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpMessageText.text = "Sorry! Mission is Locked... Please Complete previous missions to unlock this one.";
            }

        }
        else
        {
        
            // EarnedCash carries this mission's reward to the win screen, which adds it to
            // CurrentCash; MissionTime copies the Level{n}Time value, read as an int.
            PlayerPrefs.SetInt("EarnedCash", PlayerPrefs.GetInt("Mission" + currentMission + "Reward"));

            PlayerPrefs.SetInt("MissionTime", PlayerPrefs.GetInt("Level" + currentMission + "Time"));

            // MissionSelected tells the win screen which mission to unlock after this one.
            PlayerPrefs.SetInt("MissionSelected", currentMission);
            PlayerPrefs.Save();

            Application.LoadLevel(2);
        }
    }


    public void BackButtonPressed()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
        Application.LoadLevel(0);
    }
}
