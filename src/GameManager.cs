/*
 * Holds game-wide state in a MonoBehaviour that a static singleton keeps alive across scene loads.
 * Awake claims the instance or destroys a duplicate object, and Start then fills the character
 * lists from DataProvider, so those lists stay null until Start has run. ChangeGameStateTo raises
 * GameStateChanged, to which Awake subscribes an empty handler. PauseGame and UnPauseGame switch
 * Time.timeScale between 0 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// The trailing numbers are the underlying int values, which follow declaration order.
	/// </summary>
	public enum GameState{
		MainMenu, //0
		LevelSelection, //1
		GamePlay, //2
		EndScene, //3
		ExitPopUp, //4
		FeedBackPopup, //5
		PrivacyPolicyPopup, //6
		StorePopup, //7
	}
	
	public GameState initialState = GameState.MainMenu;
	
	public GameState previousState = GameState.MainMenu;
	public GameState currentState = GameState.MainMenu;
	
	public bool isPaused = false;
	public bool isClicked = false;
	public bool isUIStateDirty = false;
	
	public List<BaseItem> characterBodyList;
	public List<BaseItem> characterHairList;
	
	public List<BaseItem> characterLipsPokerList;
	public List<BaseItem> characterLipsHappyList;
	public List<BaseItem> characterLipsScreamList;
	
	public delegate void OnGameStateChange( GameState g );
	
	public event OnGameStateChange GameStateChanged;
	
	static GameManager _instance = null;
	
	public static GameManager Instance {
		get {
			
			// This is a lazy lookup. If Awake has not yet run, the first access searches the scene
			// for a GameManager and marks it to survive scene loads.
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
		
	}

	
	
	// this is where we can intialize the instance, if not faild if exist
	void Awake ()
	{
		
		Debug.Log("Awake Called");
		// The first GameManager to wake becomes the singleton, and any later copy removes its own
		// GameObject.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad(this);
		} else if (this != _instance) {
			Destroy (gameObject);
		}
	
		// The subscription goes through Instance, so it attaches to the surviving singleton rather
		// than a copy being destroyed.
		Instance.GameStateChanged += HandleGameStateChanged;

	}
	// Update is called once per frame
	void Update ()
	{
		
	}

	// Use this for initialization
	void Start ()
	{
		Debug.Log("Start Called");
		getData();
	}
	// OnEnable is called when the object is initialized
	void OnEnable ()
	{
		Debug.Log("OnEnable Called");
	}

	// Is called when the oject disabled
	void OnDisable ()
	{
		Debug.Log("OnDisable Called");
	}
	
	
	void getData()
	{
		characterBodyList = DataProvider.getCharacterBodyData();
		characterHairList = DataProvider.getCharacterHairData();
		
		characterLipsPokerList = DataProvider.getCharacterPokerLipData();
		characterLipsHappyList = DataProvider.getCharacterHappyLipData();
		characterLipsScreamList = DataProvider.getCharacterScreamLipData();
	}

	void HandleGameStateChanged (GameState g)
	{
	
	}

	public void ChangeGameStateTo (GameState g)
	{
		GameStateChanged.Invoke(g);
	}

	public Dictionary<string, Stack> navigationStacks = new Dictionary<string, Stack> ();
	public bool adRandomize = true;
	public bool isFirstPlay = true;
	public int selectedCharacter = 1;
	
	
	public void PauseGame ()
	{
		isPaused = true;
		// With timeScale at 0, scaled time stops, so WaitForSeconds coroutines and anything driven
		// by Time.deltaTime stall until UnPauseGame restores 1.
		Time.timeScale = 0.0f;
	}
	
	public void UnPauseGame ()
	{
		isPaused = false;
		Time.timeScale = 1.0f;
	}

}
