/*
 * Drives the example's command layer end to end: each fact calls Program.Start, types commands
 * through Program.Run via Type, then asserts on PlayerPrefs, on objects looked up by name and on
 * captured console output. Start destroys every object left by an earlier test, and PlayerPrefs
 * reloads when PLAYERPREFS_FILE names a new path, so the constructor's per-instance file keeps
 * saved values apart. Run only finds methods on active objects, so commands must follow Start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

// Each test starts the example's engine part from a save of its own and types its buttons.
public class ScriptTests : IDisposable
{
	/// <summary>
	/// The Guid makes the file name unique to this instance, and xUnit builds one instance per
	/// fact.
	/// </summary>
	readonly string save = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".txt" );
	readonly StringWriter output = new StringWriter();

	public ScriptTests()
	{
		// Must be set before PlayerPrefs is touched: its Prefs getter compares this path with the
		// last one loaded and, on a change, starts over from this file, dropping earlier tests'
		// values.
		Environment.SetEnvironmentVariable( "PLAYERPREFS_FILE", save );
		Console.SetOut( output );
	}

	public void Dispose()
	{
		// File.Delete does not throw for a missing file, so facts that never reach Save still
		// dispose.
		File.Delete( save );
	}

	static void Type( params string[] commands )
	{
		// Fails on the first command Run does not recognise, with the command as the message;
		// earlier commands have already run their frames.
		foreach ( string command in commands ) Assert.True( Program.Run( command ), command );
	}

	/// <summary>
	/// A hidden or missing object makes Find return null, so this throws instead of returning text.
	/// </summary>
	static string Text( string name ) => GameObject.Find( name ).GetComponent<Text>().text;
	/// <summary>
	/// Find skips inactive objects, so false means missing or switched off with SetActive(false).
	/// </summary>
	static bool Shown( string name ) => GameObject.Find( name ) != null;
	static AudioSource Source( string name ) => GameObject.Find( name ).GetComponent<AudioSource>();

	[Fact]
	public void FirstLaunchSeedsTheSave()
	{
		Program.Start();
		Assert.Equal( 100, PlayerPrefs.GetInt( "CurrentCash" ) );
		Assert.Equal( "UH-1Huey (Iroquois)", PlayerPrefs.GetString( "Helicopter2Name" ) );
		Assert.Equal( 0.9f, PlayerPrefs.GetFloat( "Helicopter2Engine" ) );
		Assert.Equal( 1200, PlayerPrefs.GetInt( "Mission12Reward" ) );
		Assert.Equal( 500, PlayerPrefs.GetInt( "Level12Time" ) );
		// Expects mission 1 and helicopter 1 open (0) and the others locked (1).
		Assert.Equal( new[] { 0, 1, 1, 0, 1 }, new[] { PlayerPrefs.GetInt( "mission1Locked" ), PlayerPrefs.GetInt( "mission2Locked" ),
			PlayerPrefs.GetInt( "mission12Locked" ), PlayerPrefs.GetInt( "heli1locked" ), PlayerPrefs.GetInt( "heli2locked" ) } );
		Assert.Equal( 450, PlayerPrefs.GetInt( "bucksToUnlockMission" ) );
		Assert.Equal( 700, PlayerPrefs.GetInt( "bucksToUnlockHeli" ) );
		// Reads the file itself, so it checks that the defaults were saved and not only held in
		// memory.
		Assert.Contains( "Mission12Objective\tstring\tCollect all 16 checkpoints", File.ReadAllText( save ) );
	}

	[Fact]
	public void LaterLaunchKeepsTheSave()
	{
		// These sets stay in memory; Start still sees them because PlayerPrefs keeps one
		// dictionary while the path is unchanged.
		PlayerPrefs.SetInt( "settingsDone29", 2000 );
		PlayerPrefs.SetInt( "CurrentCash", 5 );
		Program.Start();
		Assert.Equal( 5, PlayerPrefs.GetInt( "CurrentCash" ) );
		Assert.False( PlayerPrefs.HasKey( "mission1Locked" ) );
	}

	[Fact]
	public void CashGoesUpAndDownWithItsClip()
	{
		Program.Start();
		// Run picks the script by type or object name and passes 50 as the int: 100 seeded plus 50
		// gives 150.
		Type( "GlobalGameObject.addBucks 50" );
		Assert.Equal( 150, PlayerPrefs.GetInt( "CurrentCash" ) );
		Assert.Equal( "bucksAddedAudio", Source( "SoundManager" ).clip.name );
		Assert.True( Source( "SoundManager" ).isPlaying );
		Assert.Equal( "clickSound", GameObject.Find( "SoundManager" ).GetComponent<SoundManager>().soundToPlay.name );
		// 150 minus 30 leaves 120, which must also reach the file.
		Type( "GlobalGameObject.removeBucks 30" );
		Assert.Equal( "bucksSpentAudio", Source( "SoundManager" ).clip.name );
		Assert.Contains( "CurrentCash\tint\t120", File.ReadAllText( save ) );
		// With no dot, Run takes the first active script with a public parameterless playSound.
		Type( "playSound" );
		Assert.Equal( "clickSound", Source( "SoundManager" ).clip.name );
		// AddComponent sends Awake, and the test expects one GlobalGameObject to be gone by the
		// time it returns.
		new GameObject( "GlobalGameObject" ).AddComponent<GlobalGameObject>();
		Assert.Single( GameObject.all, go => go.name == "GlobalGameObject" );
	}

	[Fact]
	public void ButtonSoundPlaysTheAssignedClip()
	{
		Program.Start();
		// Replaces the clickSound clip assigned in Start.
		GameObject.Find( "SoundManager" ).GetComponent<SoundManager>().soundToPlay = new AudioClip { name = "horn" };
		Type( "playSound" );
		Assert.Equal( "horn", Source( "SoundManager" ).clip.name );
		Assert.True( Source( "SoundManager" ).isPlaying );
		new GameObject( "SoundManager" ).AddComponent<SoundManager>();
		Assert.Single( GameObject.all, go => go.name == "SoundManager" );
	}

	[Fact]
	public void MainMenuPlaysAndShowsAds()
	{
		Program.Start();
		// Run in order; ButtonPressed is expected to load level 1.
		Type( "moreFreeClicked", "PrivacyButtonPressed", "ButtonPressed" );
		Assert.Equal( 1, Application.loadedLevel );
		Assert.Contains( "ads: more apps", output.ToString() );
		Assert.Contains( "ads: privacy policy", output.ToString() );
		Assert.Contains( "cross promotion: icon hidden", output.ToString() );
	}

	[Fact]
	public void MissionSelectBrowsesAndStartsAnOpenMission()
	{
		Program.Start();
		Type( "ButtonPressed" );
		// The first mission is expected to hide the back arrow.
		Assert.False( Shown( "backArrow" ) );
		// Next, Next, Previous goes 1, 2, 3, 2, so the texts checked are mission 2's.
		Type( "Next", "Next", "Previous" );
		Assert.StartsWith( "Collect the two checkpoints", Text( "MissionObjective" ) );
		Assert.Equal( "200", Text( "Reward" ) );
		Assert.Equal( "UNLOCK", Text( "nextLockedButton" ) );
		Assert.True( Shown( "lockStatus" ) && Shown( "backArrow" ) );
		// Opening mission 2 in the save makes ButtonPressed start it rather than show the locked
		// popup.
		PlayerPrefs.SetInt( "mission2Locked", 0 );
		Type( "ButtonPressed" );
		Assert.Equal( 2, Application.loadedLevel );
		Assert.Equal( new[] { 200, 130, 2 }, new[] { PlayerPrefs.GetInt( "EarnedCash" ), PlayerPrefs.GetInt( "MissionTime" ), PlayerPrefs.GetInt( "MissionSelected" ) } );
		Type( "load 1" );
		// Level 1 is rebuilt, so eleven presses go from mission 1 to mission 12, the last.
		Type( Enumerable.Repeat( "Next", 11 ).ToArray() );
		Assert.False( Shown( "forwardArrow" ) );
		Type( "BackButtonPressed" );
		Assert.Equal( 0, Application.loadedLevel );
		Assert.Contains( "cross promotion: icon shown", output.ToString() );
	}

	[Fact]
	public void LockedMissionIsBoughtWithCashEqualToThePrice()
	{
		Program.Start();
		// 100 plus 349 is 449, one short of the 450 price, so the locked popup appears and nothing
		// is spent.
		Type( "GlobalGameObject.addBucks 349", "ButtonPressed", "Next", "ButtonPressed" );
		Assert.Equal( "Level Locked", Text( "popUpHeadingText" ) );
		Assert.StartsWith( "Sorry! Mission is Locked", Text( "popUpMessageText" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "mission2Locked" ) );
		Assert.Equal( 449, PlayerPrefs.GetInt( "CurrentCash" ) );
		// At exactly 450 the purchase is expected to go through, leaving 0.
		Type( "GlobalGameObject.addBucks 1", "ButtonPressed" );
		Assert.Equal( 0, PlayerPrefs.GetInt( "mission2Locked" ) );
		Assert.Equal( 0, PlayerPrefs.GetInt( "CurrentCash" ) );
		Assert.Equal( "NEXT", Text( "nextLockedButton" ) );
		Assert.False( Shown( "lockStatus" ) );
	}

	[Fact]
	public void HelicopterSelectBrowsesAndSelects()
	{
		Program.Start();
		Type( "load 2", "Next" );
		Assert.Equal( "UH-1Huey (Iroquois)", Text( "HeliName" ) );
		// Values of the second helicopter after one Next.
		Assert.Equal( 0.7f, GameObject.Find( "speedSlider" ).GetComponent<Slider>().value );
		Assert.Equal( "sprite2", GameObject.Find( "controlsImage" ).GetComponent<Image>().sprite.name );
		Assert.Equal( "LOCKED", Text( "availibility" ) );
		// Create names each object after its field, so this lower-case name follows the helicopter
		// script's field, not the mission screen's forwardArrow.
		Assert.False( Shown( "forwardarrow" ) );
		// Back to open helicopter 1, whose selection saves 1 and leads to level 3.
		Type( "Previous", "ButtonPressed" );
		Assert.Equal( 3, Application.loadedLevel );
		Assert.Equal( 1, PlayerPrefs.GetInt( "SelectedHelicopter" ) );
		Type( "load 2", "BackButtonPressed" );
		Assert.Equal( 1, Application.loadedLevel );
	}

	[Fact]
	public void LockedHelicopterIsBoughtWithCashEqualToThePrice()
	{
		Program.Start();
		// 100 plus 599 is 699, one under the 700 helicopter price.
		Type( "GlobalGameObject.addBucks 599", "load 2", "Next", "ButtonPressed" );
		Assert.Equal( "Not Enough Bucks", Text( "popUpHeadingText" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "heli2locked" ) );
		Assert.Equal( 699, PlayerPrefs.GetInt( "CurrentCash" ) );
		// At exactly 700 the helicopter is bought, leaving 0 and staying on level 2.
		Type( "GlobalGameObject.addBucks 1", "ButtonPressed" );
		Assert.Equal( 0, PlayerPrefs.GetInt( "heli2locked" ) );
		Assert.Equal( 0, PlayerPrefs.GetInt( "CurrentCash" ) );
		Assert.Equal( "AVAILABLE", Text( "availibility" ) );
		Assert.Equal( 2, Application.loadedLevel );
	}

	[Fact]
	public void ControlSelectChoosesTheScheme()
	{
		Program.Start();
		Type( "load 3" );
		Assert.Equal( "Touch", Text( "controlText" ) );
		Type( "Next" );
		Assert.Equal( "Accelerometer", Text( "controlText" ) );
		Assert.Equal( "sprite2", GameObject.Find( "controlsImage" ).GetComponent<Image>().sprite.name );
		Assert.False( Shown( "forwardarrow" ) );
		// RunFrames keeps going while levels are loaded, so a chain of loads ends on the last one,
		// here 5.
		Type( "ButtonPressed" );
		Assert.Equal( 2, PlayerPrefs.GetInt( "ControlsSelected" ) );
		Assert.Equal( 5, Application.loadedLevel );
		Type( "load 3", "BackButtonPressed" );
		Assert.Equal( 2, Application.loadedLevel );
	}

	[Fact]
	public void LoadingStartsTheFlightLevelUnpaused()
	{
		Program.Start();
		// Loading is expected to reset the time scale to 1 and hand on to level 5 within the same
		// RunFrames loop.
		Time.timeScale = 0;
		Type( "load 4" );
		Assert.Equal( 5, Application.loadedLevel );
		Assert.Equal( 1.0f, Time.timeScale );
	}

	[Fact]
	public void PauseMenuPausesResumesAndLeaves()
	{
		Program.Start();
		// The level 5 builder switches PauseMenu off, so only PauseClicked can make it findable.
		Type( "load 5", "PauseClicked" );
		Assert.True( Shown( "PauseMenu" ) );
		Assert.Equal( 0, Time.timeScale );
		Assert.Contains( "ads: interstitial", output.ToString() );
		Type( "cameraClicked" );
		Assert.True( Shown( "topCamera" ) && !Shown( "mainCamera" ) );
		Type( "cameraClicked", "ResumeClicked" );
		Assert.True( Shown( "mainCamera" ) && !Shown( "topCamera" ) && !Shown( "PauseMenu" ) );
		Assert.Equal( 1, Time.timeScale );
		// Pausing first lets the check show that ReplayClicked restarts the music.
		Type( "MusicManager.pauseMusic", "ReplayClicked" );
		Assert.True( Source( "MusicManager" ).isPlaying );
		Type( "MainMenuClicked" );
		Assert.Equal( 0, Application.loadedLevel );
		Assert.Contains( "cross promotion: icon shown", output.ToString() );
	}

	[Fact]
	public void MissionWonCreditsOnceAndUnlocksTheNext()
	{
		Program.Start();
		// Preset as if mission 3 had been won with 300 earned and 61.2 seconds spent.
		PlayerPrefs.SetInt( "MissionSelected", 3 );
		PlayerPrefs.SetInt( "EarnedCash", 300 );
		PlayerPrefs.SetFloat( "TotalTimeSpent", 61.2f );
		Type( "load 6", "gameClicked 1" );
		// 100 seeded plus 300 is 400, still 400 after gameClicked's frame, so the credit is not
		// repeated.
		Assert.Equal( "400", Text( "CurrentCash" ) );
		Assert.Equal( 400, PlayerPrefs.GetInt( "CurrentCash" ) );
		Assert.Equal( new[] { 0, 4, 400 }, new[] { PlayerPrefs.GetInt( "mission4Locked" ), PlayerPrefs.GetInt( "MissionSelected" ), PlayerPrefs.GetInt( "EarnedCash" ) } );
		// 61.2 rounds to 61.
		Assert.Equal( "61", Text( "timeSpent" ) );
		Assert.StartsWith( "Collect all 3 checkpoints", Text( "nextMissionObj" ) );
		// gameClicked 1 goes through Application.OpenURL, which prints the address.
		Assert.Contains( "open https://play.google.com/store/apps/details?id=com.example.game.one", output.ToString() );
		Type( "NextMissionButton" );
		Assert.Equal( 5, Application.loadedLevel );
		Type( "load 6", "ButtonPressed" );
		Assert.Equal( 0, Application.loadedLevel );
	}

	[Fact]
	public void MissionWonAtTheLastMissionStaysThere()
	{
		Program.Start();
		// At the last mission no mission13Locked key is expected and the selection stays at 12.
		PlayerPrefs.SetInt( "MissionSelected", 12 );
		Type( "load 6" );
		Assert.Equal( 12, PlayerPrefs.GetInt( "MissionSelected" ) );
		Assert.False( PlayerPrefs.HasKey( "mission13Locked" ) );
		Assert.StartsWith( "Collect all 16 checkpoints", Text( "nextMissionObj" ) );
	}

	[Fact]
	public void MissionLostShowsCashAndTime()
	{
		Program.Start();
		PlayerPrefs.SetFloat( "TotalTimeSpent", 42.5f );
		Type( "load 7" );
		Assert.Equal( "100", Text( "currentCash" ) );
		// 42.5 rounds to 42 and, further down, 43.5 to 44: Mathf.RoundToInt rounds halves to the
		// even number.
		Assert.Equal( "42", Text( "displayTime" ) );
		Type( "gameClicked 3", "ReplayButtonPressed" );
		Assert.Contains( "com.example.game.three", output.ToString() );
		Assert.Equal( 5, Application.loadedLevel );
		PlayerPrefs.SetFloat( "TotalTimeSpent", 43.5f );
		Type( "load 7" );
		Assert.Equal( "44", Text( "displayTime" ) );
		Type( "MenuButtonPressed" );
		Assert.Equal( 0, Application.loadedLevel );
		Assert.Contains( "cross promotion: icon shown", output.ToString() );
	}

	[Fact]
	public void MusicPlaysChangesAndWraps()
	{
		Program.Start();
		// The music is expected to start during the frames run by Start.
		Assert.Equal( "song1", Source( "MusicManager" ).clip.name );
		Assert.True( Source( "MusicManager" ).isPlaying );
		// Two changes from song1 reach song3; a third wraps back to song1.
		Type( "MusicManager.changeMusic", "MusicManager.changeMusic" );
		Assert.Equal( "song3", Source( "MusicManager" ).clip.name );
		Type( "MusicManager.changeMusic" );
		Assert.Equal( "song1", Source( "MusicManager" ).clip.name );
		// Run prints "error:" when an invoked method throws, so none must have.
		Assert.DoesNotContain( "error", output.ToString() );
		Type( "MusicManager.pauseMusic" );
		Assert.False( Source( "MusicManager" ).isPlaying );
		Type( "MusicManager.resumeMusic" );
		Assert.True( Source( "MusicManager" ).isPlaying );
		// A second MusicManager is expected to be removed, leaving one.
		new GameObject( "MusicManager" ).AddComponent<MusicManager>();
		Assert.Single( GameObject.all, go => go.name == "MusicManager" );
	}
}
