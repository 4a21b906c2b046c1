/*
 * Keeps one persistent music player that plays songs on the attached AudioSource. Awake and
 * OnDestroy use the same single-instance slot as the other managers. Update starts the current
 * song whenever nothing is playing, and changeMusic steps to the next song.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour 
{	
	private static MusicManager instance = null;
	
	public AudioClip[] songs;
	public int currentSong;


	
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
		DontDestroyOnLoad( gameObject ); // keep only one copy of music object
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!GetComponent<AudioSource>().isPlaying)
		{
			// The modulo keeps an out-of-range index valid: 5 with 3 songs plays songs[2]. The
			// index is not advanced here, so a finished song starts again until changeMusic is
			// called.
			currentSong = currentSong % songs.Length;
			GetComponent<AudioSource>().clip = songs[currentSong];
			GetComponent<AudioSource>().Play();
		}
	}


	void OnDestroy()
	{
		if ( instance == this ) instance = null;
	}
	
	public void pauseMusic()
	{
		gameObject.GetComponent<AudioSource>().enabled = false;
	}
	
	public void resumeMusic()
	{
		gameObject.GetComponent<AudioSource>().enabled = true;
	}
	
	
	public void changeMusic()
	{
		GetComponent<AudioSource>().Stop();
		// Wraps from the last song to the first: with 3 songs, index 2 goes to 0.
		if( currentSong < songs.Length-1)
		{
			currentSong = currentSong + 1;
		}
		else
		{
			currentSong = 0;
		}
		GetComponent<AudioSource>().clip = songs[currentSong];
		GetComponent<AudioSource>().Play();

	}
}
