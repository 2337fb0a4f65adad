/*
 * Builds the fixed character catalogue as new lists of BaseItem records on every call, with
 * nothing cached. GameManager.getData calls each method once in Start and keeps the results. Each
 * list holds two entries: id "1" with a Girl resource folder and id "2" with a Boy folder. Index 0
 * and index 1 therefore refer to the same character across all five lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataProvider
{
	
	public static List<BaseItem> getCharacterBodyData()
	{
		List<BaseItem> characterList = new List<BaseItem> ();
		// Both body entries pass a zero Vector3, unlike the hair entries below.
		characterList.Add(new BaseItem("1", "BodyGirl", "BodyGirl", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Girl/"));
		characterList.Add(new BaseItem("2", "BodyBoy", "BodyBoy", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Boy/"));
		return characterList;
	}
	public static List<BaseItem> getCharacterHairData()
	{
		List<BaseItem> characterHairList = new List<BaseItem> ();
		// The hair entries share the name "Hair" and differ only in id, folder and Vector3 (-0.02,
		// 1.22 for the girl versus 0.09, 2.11 for the boy).
		characterHairList.Add(new BaseItem("1", "Hair", "Hair", false, new Vector3(-0.02f, 1.22f, 0.0f), "GamePlay/Character/Girl/"));
		characterHairList.Add(new BaseItem("2", "Hair", "Hair", false, new Vector3(0.09f, 2.11f, 0.0f), "GamePlay/Character/Boy/"));
		return characterHairList;
	}

	/// <summary>
	/// The three lip methods differ only in the name string ("poker", "happy", "scream"). All of
	/// them point into a Lips subfolder of each character folder.
	/// </summary>
	public static List<BaseItem> getCharacterPokerLipData()
	{
		List<BaseItem> characterLipsPokerList = new List<BaseItem> ();
		characterLipsPokerList.Add(new BaseItem("1", "poker", "poker", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Girl/Lips/"));
		characterLipsPokerList.Add(new BaseItem("2", "poker", "poker", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Boy/Lips/"));
		return characterLipsPokerList;
	}
	
	public static List<BaseItem> getCharacterHappyLipData()
	{
		List<BaseItem> characterLipsHappyList = new List<BaseItem> ();
		characterLipsHappyList.Add(new BaseItem("1", "happy", "happy", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Girl/Lips/"));
		characterLipsHappyList.Add(new BaseItem("2", "happy", "happy", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Boy/Lips/"));
		return characterLipsHappyList;
	}
	
	public static List<BaseItem> getCharacterScreamLipData()
    {
		List<BaseItem> characterLipsScreamList = new List<BaseItem> ();
		characterLipsScreamList.Add(new BaseItem("1", "scream", "scream", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Girl/Lips/"));
		characterLipsScreamList.Add(new BaseItem("2", "scream", "scream", false, new Vector3(0.0f, 0.0f, 0.0f), "GamePlay/Character/Boy/Lips/"));
		return characterLipsScreamList;
	}
}
