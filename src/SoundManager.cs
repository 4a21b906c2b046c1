/*
 * Keeps one persistent player that plays whatever clip soundToPlay holds. Callers set soundToPlay
 * first and then call playSound.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{	
	private static SoundManager instance = null;
	
	public AudioClip soundToPlay;

	
	void Awake( )
	{
		if ( instance != null ) 
		{
			Destroy( gameObject );
			return;
		} 

		instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad( gameObject );
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	void OnDestroy()
	{
		if ( instance == this ) instance = null;
	}
	

	public void playSound()
	{

		// Setting the clip and calling Play restarts the source, which cuts off any sound still
		// playing.
		GetComponent<AudioSource>().clip = soundToPlay;
		GetComponent<AudioSource>().Play();
		
	}
}
