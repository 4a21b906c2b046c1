/*
 * Keeps one persistent object that writes the game's default saved settings on first launch and
 * changes the saved cash balance. Awake keeps the first instance and destroys later copies. Start
 * writes the mission objectives, helicopter stats, rewards, level times, lock flags and unlock
 * prices, but only when its marker key is absent, and then keeps the object alive across scene
 * loads. addBucks and removeBucks play a sound through the object named SoundManager, then read,
 * adjust and save CurrentCash.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour
{
	public AudioClip clickSound;
	public AudioClip bucksSpentAudio;
	public AudioClip bucksAddedAudio;

	/// <summary>
	/// Shared slot for the first live instance, so copies created when a scene loads again can see
	/// it is taken and remove themselves.
	/// </summary>
	private static GlobalGameObject instance = null;
	// Use this for initialization

	void Awake( )
	{
		// A later copy destroys itself and returns before claiming the slot, so the original stays
		// the registered instance.
		if ( instance != null ) 
		{
			Destroy( gameObject );
			return;
		} 

		instance = this;
	}

	void Start () 
	{
		// The marker key gates seeding: once it exists, the defaults are never written again, so
		// saved cash and lock flags survive later launches. Only the key's presence is checked,
		// not its stored value. Renaming the key would reset every value below on the next launch.
		if ( PlayerPrefs.HasKey( "settingsDone29" ))
		{}

		else 
		{
			PlayerPrefs.SetInt( "settingsDone29", 2000 );
			
			PlayerPrefs.SetString( "Mission1Objective" , "Collect the checkpoint and land your helicopter on the helipad within 60 seconds" );
			PlayerPrefs.SetString( "Mission2Objective" , "Collect the two checkpoints and land your helicopter on the helipad within 80 seconds" );
			PlayerPrefs.SetString( "Mission3Objective" , "Collect all 4 checkpoints and land your helicopter on the helipad within 100 seconds" );
			PlayerPrefs.SetString( "Mission4Objective" , "Collect all 3 checkpoints and land your helicopter on the helipad within 120 seconds" );
			PlayerPrefs.SetString( "Mission5Objective" , "Collect all 5 checkpoints and land your helicopter on the helipad within 160 seconds" );
			PlayerPrefs.SetString( "Mission6Objective" , "Collect all 5 checkpoints and land your helicopter on the helipad within 200 seconds" );
			PlayerPrefs.SetString( "Mission7Objective" , "Collect all 5 checkpoints and land your helicopter on the helipad within 220 seconds" );
			PlayerPrefs.SetString( "Mission8Objective" , "Collect all 6 checkpoints and land your helicopter on the helipad within 250 seconds" );
			PlayerPrefs.SetString( "Mission9Objective" , "Collect all 7 checkpoints and land your helicopter on the helipad within 270 seconds" );
			PlayerPrefs.SetString( "Mission10Objective" , "Collect all 9 checkpoints and land your helicopter on the helipad within 300 seconds" );
			PlayerPrefs.SetString( "Mission11Objective" , "Collect all 9 checkpoints and land your helicopter on the helipad within 340 seconds" );
			PlayerPrefs.SetString( "Mission12Objective" , "Collect all 16 checkpoints and land your helicopter on the helipad within 380 seconds" );

			
			PlayerPrefs.SetString("Helicopter1Name", "OH - 58D Kiowa Warrior");
			PlayerPrefs.SetString("Helicopter2Name", "UH-1Huey (Iroquois)");
			
			
			PlayerPrefs.SetFloat("Helicopter1Speed",0.5f);
			PlayerPrefs.SetFloat("Helicopter2Speed",0.7f);
			PlayerPrefs.SetFloat("Helicopter1Controls",0.8f);
			PlayerPrefs.SetFloat("Helicopter2Controls",0.4f);
			PlayerPrefs.SetFloat("Helicopter1Engine",0.5f);
			PlayerPrefs.SetFloat("Helicopter2Engine",0.9f);
			
			
			
			// Starting balance; addBucks and removeBucks read and rewrite this key.
			PlayerPrefs.SetInt("CurrentCash",100);
			PlayerPrefs.SetInt("Mission1Reward",100);
			PlayerPrefs.SetInt("Mission2Reward",200);
			PlayerPrefs.SetInt("Mission3Reward",300);
			PlayerPrefs.SetInt("Mission4Reward",400);
			PlayerPrefs.SetInt("Mission5Reward",500);
			PlayerPrefs.SetInt("Mission6Reward",600);
			PlayerPrefs.SetInt("Mission7Reward",700);
			PlayerPrefs.SetInt("Mission8Reward",800);
			PlayerPrefs.SetInt("Mission9Reward",900);
			PlayerPrefs.SetInt("Mission10Reward",1000);
			PlayerPrefs.SetInt("Mission11Reward",1100);
			PlayerPrefs.SetInt("Mission12Reward",1200);
			
			PlayerPrefs.SetInt("Level1Time",100);
			PlayerPrefs.SetInt("Level2Time",130);
			PlayerPrefs.SetInt("Level3Time",135);
			PlayerPrefs.SetInt("Level4Time",160);
			PlayerPrefs.SetInt("Level5Time",200);
			PlayerPrefs.SetInt("Level6Time",240);
			PlayerPrefs.SetInt("Level7Time",275);
			PlayerPrefs.SetInt("Level8Time",300);
			PlayerPrefs.SetInt("Level9Time",350);
			PlayerPrefs.SetInt("Level10Time",385);
			PlayerPrefs.SetInt("Level11Time",415);
			PlayerPrefs.SetInt("Level12Time",500);
			
			// Only mission 1 and helicopter 1 start at 0; every other lock flag starts at 1.
			PlayerPrefs.SetInt(  "mission1Locked", 0 );
			PlayerPrefs.SetInt(  "mission2Locked", 1 );
			PlayerPrefs.SetInt(  "mission3Locked", 1 );
			PlayerPrefs.SetInt(  "mission4Locked", 1 );
			PlayerPrefs.SetInt(  "mission5Locked", 1 );
			PlayerPrefs.SetInt(  "mission6Locked", 1 );
			PlayerPrefs.SetInt(  "mission7Locked", 1 );
			PlayerPrefs.SetInt(  "mission8Locked", 1 );
			PlayerPrefs.SetInt(  "mission9Locked", 1 );
			PlayerPrefs.SetInt(  "mission10Locked", 1 );
			PlayerPrefs.SetInt(  "mission11Locked", 1 );
			PlayerPrefs.SetInt(  "mission12Locked", 1 );
			
			PlayerPrefs.SetInt(  "heli1locked", 0 );
			PlayerPrefs.SetInt(  "heli2locked", 1 );
			
			PlayerPrefs.SetInt( "bucksToUnlockMission" , 450 );
			PlayerPrefs.SetInt( "bucksToUnlockHeli" , 700 );
			
			// Flushes the defaults to disk right away rather than waiting for the application to
			// quit.
			PlayerPrefs.Save();
		}
		
		// Runs whether or not seeding happened, so the object stays alive across scene loads on
		// every launch.
		DontDestroyOnLoad( gameObject );
	}

	void OnDestroy()
	{
		// The slot is cleared only by the registered instance, so destroying a duplicate never
		// frees the slot the original holds.
		if ( instance == this ) instance = null;
	}

	public void addBucks( int amount )
	{
		// Plays bucksAddedAudio, then sets soundToPlay back to clickSound so that later plain
		// playSound calls from buttons play the click again. Find returns null if no active object
		// is named SoundManager.
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksAddedAudio;
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
		
		// Read-modify-write on the saved balance: 100 plus an amount of 200 stores 300 and saves
		// at once. GetInt gives 0 if the key was never set.
		int tempCash = PlayerPrefs.GetInt( "CurrentCash" );
		tempCash += amount;
		PlayerPrefs.SetInt( "CurrentCash" , tempCash );
		PlayerPrefs.Save();
		
	}
	
	public void removeBucks( int amount )
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksSpentAudio;
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
		
		int tempCash = PlayerPrefs.GetInt( "CurrentCash" );
		// The balance is not checked here, so callers decide whether it is enough; 100 minus 450
		// would store -350.
		tempCash -= amount;
		PlayerPrefs.SetInt( "CurrentCash" , tempCash );
		PlayerPrefs.Save();
	}
}
