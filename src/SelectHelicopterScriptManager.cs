/*
 * Lets the player browse helicopters 1 and 2, see their stats, unlock a locked one with saved cash
 * and pick one to fly. Next and Previous move currentHelicopter and set the lock labels. Update
 * redraws the stats, name, controls image and arrows from PlayerPrefs each frame. ButtonPressed
 * either spends cash or saves SelectedHelicopter and loads build index 3.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helicopters are numbered 1 and 2. currentHelicopter is the one shown and builds the "Helicopter{n}..." and
/// "heli{n}locked" keys.
/// </summary>
public class SelectHelicopterScriptManager : MonoBehaviour {

    public Text HelicopterName;
    public Text availibility;
    public Text nextLockIndicator;
    public Sprite sprite1;
    public Sprite sprite2;
    public Image controlsImage;

    private int currentHelicopter;

    public GameObject forwardarrow;
    public GameObject backarrow;

    public Text HeliName;
    public Text CurrentCash;

    public Slider speedSlider, controlSlider, engineSlider;

    // Use this for initialization
    void Start() {
        currentHelicopter = 1;

        // The cash label is set only here, so after an unlock in this scene it keeps showing the
        // balance from when the scene started.
        CurrentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");



    }

    // Update is called once per frame
    void Update() {

        // Stats are re-read every frame, so the sliders follow currentHelicopter without an explicit refresh.
        speedSlider.value = PlayerPrefs.GetFloat("Helicopter" + currentHelicopter + "Speed");
        controlSlider.value = PlayerPrefs.GetFloat("Helicopter" + currentHelicopter + "Controls");
        engineSlider.value = PlayerPrefs.GetFloat("Helicopter" + currentHelicopter + "Engine");

        // The arrows keep currentHelicopter within 1 to 2: the back arrow hides at 1 and the
        // forward arrow at 2, each with the matching controls sprite.
        if (currentHelicopter == 1) {
            controlsImage.sprite = sprite1;
            backarrow.SetActive(false);
        }
        if (currentHelicopter > 1)
        {
            backarrow.SetActive(true);
        }
        if (currentHelicopter == 2) {
            controlsImage.sprite = sprite2;

            forwardarrow.SetActive(false);
        }

        if (currentHelicopter < 2)
        {
            forwardarrow.SetActive(true);
        }

        HeliName.text = PlayerPrefs.GetString("Helicopter" + currentHelicopter + "Name");
    }


    public void Next() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        currentHelicopter += 1;
        // A lock flag of 1 means locked; a missing key reads as 0 and counts as available.
        if (PlayerPrefs.GetInt("heli" + currentHelicopter + "locked") == 1) {
            availibility.text = "LOCKED";
            nextLockIndicator.text = "UNLOCK";
        } else {
            availibility.text = "AVAILABLE";
            nextLockIndicator.text = "NEXT";
        }
    }

    public void Previous() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        currentHelicopter -= 1;
        if (PlayerPrefs.GetInt("heli" + currentHelicopter + "locked") == 1) {
            availibility.text = "LOCKED";
            nextLockIndicator.text = "UNLOCK";
        } else {
            availibility.text = "AVAILABLE";
            nextLockIndicator.text = "NEXT";
        }
    }
    public void ButtonPressed() {


        // Unlike the other handlers, the click sound plays only on the available branch below, so
        // pressing a locked helicopter plays none.
        if (PlayerPrefs.GetInt("heli" + currentHelicopter + "locked") == 1) {

            //this gets currentCash of player
            if (PlayerPrefs.GetInt("CurrentCash") >= PlayerPrefs.GetInt("bucksToUnlockHeli"))
            {
                //For unlocking heli level
                PlayerPrefs.SetInt("heli" + currentHelicopter + "locked", 0);
                // The unlock is saved before the price bucksToUnlockHeli is passed to removeBucks.
                // Because the check is >=, 400 cash against a 400 price is enough.
                PlayerPrefs.Save();

                //global object to remove bucks
                GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().removeBucks(PlayerPrefs.GetInt("bucksToUnlockHeli"));

                //set to available text
                availibility.text = "AVAILABLE";
                nextLockIndicator.text = "NEXT";
            }
            else
            {
                // Without enough cash, the popup is shown and then given its heading and message,
                // each through a fresh lookup of PopupCanvas.
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().DisplayPopUp();
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpHeadingText.text = "Not Enough Bucks";
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpMessageText.text = "Sorry! You have not enough bucks to unlock this item!";
            }

        }
        else {

        
            GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

            // Saving here writes SelectedHelicopter to disk before this scene is left.
            PlayerPrefs.SetInt("SelectedHelicopter", currentHelicopter);
            PlayerPrefs.Save();

            Application.LoadLevel(3);
        }

       

    }

    public void BackButtonPressed() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Application.LoadLevel(1);
    }


}
