/*
 * Button handlers for the opening menu, each finding shared scene objects by name: the start
 * button plays the click sound, hides the cross-promotion icon and loads build index 1, while the
 * other two hand off to the ads manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using SimpleJSON;

public class MainMenuManager : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void ButtonPressed() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();


        Application.LoadLevel(1);

    }

    public void moreFreeClicked(){
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();

	}

	public void PrivacyButtonPressed(){
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().ShowPrivacyPolicy();
	}
}
