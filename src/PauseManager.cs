/*
 * Drives the in-game pause menu and a camera toggle. PauseClicked shows the menu, requests an
 * interstitial ad and freezes time by setting Time.timeScale to 0. ResumeClicked hides the menu
 * and sets it back to 1. Replay and main menu resume music and then load build index 4 or 0.
 * cameraClicked flips activeCamera between the main and top cameras.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseManager : MonoBehaviour {

    public Image PauseMenu;
    public Camera mainCamera;
    public Camera topCamera;

   

    /// <summary>
    /// activeCamera is 1 while the main camera is active and 2 while the top camera is active. Start assumes
    /// the main camera begins active.
    /// </summary>
    private int activeCamera;

    // Use this for initialization
    void Start() {

        activeCamera = 1;

    }

    // Update is called once per frame
    void Update() {

    }

    public void PauseClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        PauseMenu.gameObject.SetActive(true);
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        // With timeScale at 0, Time.deltaTime is 0 and physics stops, while UI button clicks still
        // arrive.
        Time.timeScale = 0;

    }

    public void ResumeClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        PauseMenu.gameObject.SetActive(false);
        Time.timeScale = 1;
    }


    public void ReplayClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();

        Application.LoadLevel(4);
    }


    public void MainMenuClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
        Application.LoadLevel(0);
    }


    public void cameraClicked() {

        // Exactly one of the two camera objects is left active after each call.
        if (activeCamera == 1) {
            activeCamera = 2;
            topCamera.gameObject.SetActive(true);
            mainCamera.gameObject.SetActive(false);
        } else {
            activeCamera = 1;
            topCamera.gameObject.SetActive(false);
            mainCamera.gameObject.SetActive(true);
        }
    }
}
