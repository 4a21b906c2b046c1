// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here: only the members
// that src/ and the example call. The host registers a builder for each level in
// Application.levels and runs frames with Application.RunFrame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy( Object obj )
		{
			if ( obj is GameObject go )
			{
				GameObject.all.Remove( go );
				foreach ( Component c in go.components.ToArray() ) Destroy( c );
			}
			else if ( obj is Component c && c.gameObject.components.Remove( c ) && c is MonoBehaviour mb )
				mb.SendMessage( "OnDestroy" );
		}

		public static void DontDestroyOnLoad( Object target )
		{
			( target as GameObject ?? ( (Component)target ).gameObject ).kept = true;
		}
	}

	public class GameObject : Object
	{
		// Every object of the loaded levels and those kept across them, in order of creation.
		public static readonly List<GameObject> all = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public bool kept;

		public GameObject( string name )
		{
			this.name = name;
			all.Add( this );
		}

		public Component AddComponent( Type type )
		{
			Component component = (Component)Activator.CreateInstance( type );
			component.gameObject = this;
			components.Add( component );
			( component as MonoBehaviour )?.SendMessage( "Awake" );
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive( bool value )
		{
			activeSelf = value;
		}

		public static GameObject Find( string name )
		{
			return all.FirstOrDefault( go => go.activeSelf && go.name == name );
		}

		public static GameObject FindGameObjectWithTag( string tag )
		{
			return all.FirstOrDefault( go => go.activeSelf && go.tag == tag );
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the script's own message method, public or private, as Unity does.
		internal void SendMessage( string message )
		{
			GetType().GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes )?.Invoke( this, null );
		}
	}

	public static class Application
	{
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel = -1;
		static int? pendingLevel;

		public static void LoadLevel( int index )
		{
			pendingLevel = index;
		}

		public static float GetStreamProgressForLevel( int levelIndex )
		{
			return levels.ContainsKey( levelIndex ) ? 1.0f : 0.0f;
		}

		public static void OpenURL( string url )
		{
			Console.WriteLine( "open " + url );
		}

		// One frame: Start for the behaviours not yet started, then Update, on active objects and
		// enabled behaviours; then the level asked for, if any, is loaded. Tells whether one was.
		public static bool RunFrame()
		{
			foreach ( string message in new[] { "Start", "Update" } )
				foreach ( GameObject go in GameObject.all.ToArray() )
					foreach ( MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray() )
						if ( go.activeSelf && mb.enabled && go.components.Contains( mb ) && ( message == "Update" || !mb.started ) )
						{
							mb.started = true;
							mb.SendMessage( message );
						}
			if ( pendingLevel == null ) return false;
			loadedLevel = pendingLevel.Value;
			pendingLevel = null;
			foreach ( GameObject go in GameObject.all.Where( go => !go.kept ).ToArray() ) Object.Destroy( go );
			levels[loadedLevel]();
			return true;
		}
	}

	// Kept in a plain text file, one "key<tab>type<tab>value" line each, at the path that the
	// PLAYERPREFS_FILE environment variable names, else PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedPath;

		static string FilePath => Environment.GetEnvironmentVariable( "PLAYERPREFS_FILE" ) ?? "PlayerPrefs.txt";

		static Dictionary<string, object> Prefs
		{
			get
			{
				if ( loadedPath == FilePath ) return prefs;
				loadedPath = FilePath;
				prefs = new Dictionary<string, object>();
				if ( File.Exists( loadedPath ) )
					foreach ( string[] line in File.ReadAllLines( loadedPath ).Select( l => l.Split( '\t', 3 ) ) )
						prefs[line[0]] = line[1] == "int" ? int.Parse( line[2], CultureInfo.InvariantCulture )
							: line[1] == "float" ? float.Parse( line[2], CultureInfo.InvariantCulture ) : (object)line[2];
				return prefs;
			}
		}

		public static bool HasKey( string key ) => Prefs.ContainsKey( key );
		public static int GetInt( string key ) => Prefs.TryGetValue( key, out object v ) && v is int i ? i : 0;
		public static float GetFloat( string key ) => Prefs.TryGetValue( key, out object v ) && v is float f ? f : 0;
		public static string GetString( string key ) => Prefs.TryGetValue( key, out object v ) && v is string s ? s : "";
		public static void SetInt( string key, int value ) => Prefs[key] = value;
		public static void SetFloat( string key, float value ) => Prefs[key] = value;
		public static void SetString( string key, string value ) => Prefs[key] = value;

		public static void Save()
		{
			File.WriteAllLines( FilePath, Prefs.Select( p => p.Key + "\t" + ( p.Value is int ? "int" : p.Value is float ? "float" : "string" )
				+ "\t" + Convert.ToString( p.Value, CultureInfo.InvariantCulture ) ) );
		}
	}

	public static class Time
	{
		public static float timeScale = 1.0f;
	}

	public static class Mathf
	{
		// Math.Round rounds halves to the even number, as Unity does.
		public static int RoundToInt( float f ) => (int)Math.Round( f );
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Camera : Behaviour
	{
	}

	// Nothing is heard; a clip counts as playing from Play until Stop, and a disabled source plays
	// nothing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		public bool isPlaying => enabled && playing;

		public void Play()
		{
			playing = enabled;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
