// The engine's part: creates the objects kept across levels, builds each level's objects with its
// script's fields filled as Unity's inspector would, and passes typed button presses on.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Start();
		Print();
		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			if ( Run( line ) ) Print();
			else Console.WriteLine( "unknown command: " + line );
		}
	}

	// Creates the kept objects, registers the level builders and loads level 0.
	public static void Start()
	{
		foreach ( GameObject go in GameObject.all.ToArray() ) UnityEngine.Object.Destroy( go );
		GlobalGameObject global = Create<GlobalGameObject>();
		Create<SoundManager>().soundToPlay = global.clickSound;
		Create<MusicManager>().songs = new[] { new AudioClip { name = "song1" }, new AudioClip { name = "song2" }, new AudioClip { name = "song3" } };
		GameObject.Find( "SoundManager" ).AddComponent<AudioSource>();
		GameObject.Find( "MusicManager" ).AddComponent<AudioSource>();
		UnityEngine.Object.DontDestroyOnLoad( Create<AdsInappManager>( "AdsInAppManager" ) );
		UnityEngine.Object.DontDestroyOnLoad( Create<CrossPromotion>() );

		Application.levels[0] = () => Create<MainMenuManager>();
		Application.levels[1] = () =>
		{
			MissionSelectScriptManager missions = Create<MissionSelectScriptManager>();
			missions.forwardArrow.tag = "forward arrow";
			missions.backArrow.tag = "back arrow";
			missions.nextLockedButton.text = "NEXT";
			CreatePopUp();
		};
		Application.levels[2] = () =>
		{
			SelectHelicopterScriptManager helicopters = Create<SelectHelicopterScriptManager>();
			helicopters.availibility.text = "AVAILABLE";
			helicopters.nextLockIndicator.text = "NEXT";
			CreatePopUp();
		};
		Application.levels[3] = () => Create<SelectControlScriptManager>();
		Application.levels[4] = () => Create<Loading>();
		Application.levels[5] = () =>
		{
			PauseManager pause = Create<PauseManager>();
			pause.PauseMenu.gameObject.SetActive( false );
			pause.topCamera.gameObject.SetActive( false );
		};
		Application.levels[6] = () => Create<MissionWonScriptManager>();
		Application.levels[7] = () => Create<MissionLostScriptManager>();
		Application.LoadLevel( 0 );
		RunFrames();
	}

	// "load N", or a public method of an active script with its int argument ("Next",
	// "gameClicked 2", "MusicManager.changeMusic"). Tells whether the command was known.
	public static bool Run( string command )
	{
		string[] words = command.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		int number = 0;
		if ( words.Length == 0 || words.Length > 2 || ( words.Length == 2 && !int.TryParse( words[1], out number ) ) ) return false;
		string[] target = words[0].Split( '.' );
		if ( words.Length == 2 && words[0] == "load" && Application.levels.ContainsKey( number ) )
			Application.LoadLevel( number );
		else
		{
			MethodInfo method = null;
			MonoBehaviour script = GameObject.all.Where( go => go.activeSelf ).SelectMany( go => go.components.OfType<MonoBehaviour>() )
				.FirstOrDefault( mb => ( target.Length == 1 || mb.GetType().Name == target[0] || mb.gameObject.name == target[0] )
					&& ( method = mb.GetType().GetMethod( target.Last(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly ) ) != null
					&& method.GetParameters().Length == words.Length - 1 );
			if ( script == null ) return false;
			try
			{
				method.Invoke( script, words.Length == 2 ? new object[] { number } : null );
			}
			catch ( TargetInvocationException e )
			{
				Console.WriteLine( "error: " + e.InnerException.Message );
			}
		}
		RunFrames();
		return true;
	}

	// Runs frames until one passes with no level loaded.
	static void RunFrames()
	{
		while ( Application.RunFrame() ) { }
	}

	static void Print()
	{
		Console.WriteLine( "level " + Application.loadedLevel + ", time scale " + Time.timeScale );
		foreach ( GameObject go in GameObject.all.Where( go => go.activeSelf ) )
		{
			string shown = string.Concat( go.components.Select( c =>
				c is Text text ? " \"" + text.text + "\""
				: c is Slider slider ? " " + slider.value
				: c is Image image ? " picture " + image.sprite?.name
				: c is AudioSource source ? " clip " + source.clip?.name + ( source.isPlaying ? ", playing" : source.enabled ? ", stopped" : ", off" )
				: "" ) );
			Console.WriteLine( "  " + go.name + shown );
		}
	}

	// An object named after the script (or the given name) with the script on it, each public
	// Text, Image, Slider, Camera or GameObject field given an object named after the field, and
	// each sprite or clip field a sprite or clip of that name.
	static T Create<T>( string name = null ) where T : MonoBehaviour
	{
		T script = new GameObject( name ?? typeof( T ).Name ).AddComponent<T>();
		foreach ( FieldInfo field in typeof( T ).GetFields() )
		{
			if ( field.FieldType == typeof( GameObject ) ) field.SetValue( script, new GameObject( field.Name ) );
			else if ( field.FieldType == typeof( Sprite ) ) field.SetValue( script, new Sprite { name = field.Name } );
			else if ( field.FieldType == typeof( AudioClip ) ) field.SetValue( script, new AudioClip { name = field.Name } );
			else if ( typeof( Behaviour ).IsAssignableFrom( field.FieldType ) )
				field.SetValue( script, new GameObject( field.Name ).AddComponent( field.FieldType ) );
		}
		return script;
	}

	// The "PopupCanvas" of levels 1 and 2, its texts hidden until DisplayPopUp.
	static void CreatePopUp()
	{
		PopUpManager popUp = Create<PopUpManager>( "PopupCanvas" );
		popUp.popUpHeadingText.gameObject.SetActive( false );
		popUp.popUpMessageText.gameObject.SetActive( false );
	}
}
