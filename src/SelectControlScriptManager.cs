/*
 * Drives a two-option controls picker. The arrow buttons call Next and Previous to change
 * currentControls, and Update redraws the image, label and arrow visibility from that value each
 * frame. Start resets the choice to 1, shows the saved cash and asks AdsInAppManager for an
 * interstitial. ButtonPressed saves the choice and loads scene 4, and BackButtonPressed loads
 * scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectControlScriptManager : MonoBehaviour 
{
	public GameObject backarrow;
	public GameObject forwardarrow;
	public Text currentCash;
	
	public Sprite sprite1;
	public Sprite sprite2;
	
	public Text controlText;
	public Image controlsImage;

	
	private int currentControls;
	
	
	void Start () 
	{
		currentControls = 1;
		// Concatenating with an empty string turns the balance into text, so 100 shows as "100".
		currentCash.text = string.Empty + PlayerPrefs.GetInt ( "CurrentCash" );
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ( ).showInterstitialAd ( );
	}
	
	
	void Update () 
	{
		
		// These checks run every frame, so the arrows and labels always follow the current value
		// of currentControls.
		if ( currentControls == 1 )
		{
			controlsImage.sprite = sprite1;
			controlText.text = "Touch";
			backarrow.SetActive( false );
		}
		
		// Hiding the arrow at each end is what keeps currentControls between 1 and 2, because Next
		// and Previous do not clamp it.
		if ( currentControls > 1 )
		{
			backarrow.SetActive( true );
		}

		if ( currentControls == 2 )
		{
			controlsImage.sprite = sprite2;
			controlText.text = "Accelerometer";
			forwardarrow.SetActive( false );
		}
		
		if ( currentControls < 2 )
		{
			forwardarrow.SetActive( true );
		}
	}
	
	public void Next()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		currentControls++;	
	}
	
	public void Previous()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		currentControls--;	
	}

	public void ButtonPressed( )
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		// Stores 1 for Touch or 2 for Accelerometer, matching the labels set in Update.
		PlayerPrefs.SetInt ( "ControlsSelected", currentControls );
		PlayerPrefs.Save();
		Application.LoadLevel(4);
	}

	public void BackButtonPressed( )
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ( ).showInterstitialAd ( );
		Application.LoadLevel( 2 );
	}

}
