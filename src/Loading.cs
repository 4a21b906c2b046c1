/*
 * Waits each frame until scene 5 has fully streamed, then restores normal time and loads it.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	void Update () 
	{
		if ( Application.GetStreamProgressForLevel( 5 ) == 1.0f )
		{
			Time.timeScale = 1.0f;
			Application.LoadLevel( 5 );
		}
	}
}
