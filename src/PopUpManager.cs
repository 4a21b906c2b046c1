/*
 * Shows a popup by activating its heading and message text objects, which stay hidden until
 * DisplayPopUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour 
{
	public Text popUpHeadingText;
	public Text popUpMessageText;

	public void DisplayPopUp()
	{
		popUpHeadingText.gameObject.SetActive( true );
		popUpMessageText.gameObject.SetActive( true );
	}
}
