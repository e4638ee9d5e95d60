/*
 * Reads and writes the player's saved progress and settings in PlayerPrefs, one getter and setter
 * pair per key. Coins, gun choice, purchases, player name, per-video flags, graphics level, volume
 * and sensitivity are each stored under a fixed string key. The object holds no values of its own,
 * so every call reads or writes PlayerPrefs directly and any instance sees the same data. Each
 * getter passes a default that is returned while its key has never been set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameData : MonoBehaviour {

	/// <summary>
	/// Created on first use by the Instance getter and kept for later calls.
	/// </summary>
	static GameData instance;
	GameData()
	{

	}

	public static GameData Instance
	{
		get
		{
			// Built with a plain constructor instead of being attached to a GameObject; none of
			// the methods touch the GameObject, only PlayerPrefs.
			if (instance == null)
			{
				instance = new GameData();
			}

			return instance;
		}
	}

	/// <summary>
	/// Clears only coins, Guns, PurchasedItem and currentGun; the player name, Player array, video
	/// flags and settings keys keep their values.
	/// </summary>
	public void DeleteData()
	{
		PlayerPrefs.DeleteKey ("coins");
		PlayerPrefs.DeleteKey ("Guns");
		PlayerPrefs.DeleteKey ("PurchasedItem");
		PlayerPrefs.DeleteKey ("currentGun");

	}

	public int GetCoins()
	{
		int coins=PlayerPrefs.GetInt ("coins", 0);
		return coins;
	}

	public void SetCoins(int coins)
	{
		PlayerPrefs.SetInt ("coins", coins);
	}
	public int[] GetPlayer()
	{
		// Reads the int array that SetPlayer stores under the same "Player" key.
		int[] playerIndex=PlayerPrefsX.GetIntArray ("Player", 0, 1);
		return playerIndex;
	}
	public void SetPlayer(int[] playerIndex)
	{
		PlayerPrefsX.SetIntArray ("Player", playerIndex);
	}
	public string GetPlayerName(){
		string name = PlayerPrefs.GetString("playerName","Player");
		return name;
	}
	public void SetPlayerName(string  playerName)
	{
		PlayerPrefs.SetString ("playerName",playerName);
	}
	public int[] GetPurchaseItemList()
	{
		int[] purchaselist=PlayerPrefsX.GetIntArray ("PurchasedItem", 0, 1);
		return purchaselist;
	}
	public void SetPurchasedItemList(int[] items)
	{
		PlayerPrefsX.SetIntArray ("PurchasedItem", items);
	}
	public int GetCurrentGunIndex()
	{
		int num= PlayerPrefs.GetInt ("currentGun", 0);
		return num;
	}
	public void SetCurrentGunIndex(int gunIdex)
	{
		PlayerPrefs.SetInt ("currentGun", gunIdex);
	}

	public int GetGuns()
	{
		// GameManager.Awake uses this value as an index into its blocks array, so it must stay
		// below that array's length.
		int num = PlayerPrefs.GetInt ("Guns", 0);
		return num;
	}
	public void SetGuns(int GunIndex)
	{
		PlayerPrefs.SetInt ("Guns", GunIndex);
	}

	public int GetWatchVideo1()
	{
		// A level that has never set this flag reads 0.
		int num = PlayerPrefs.GetInt ("GetWatchVideo1", 0);
		return num;
	}

	public int GetWatchVideo2()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo2", 0);
		return num;
	}
	public int GetWatchVideo3()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo3", 0);
		return num;
	}
	public int GetWatchVideo4()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo4", 0);
		return num;
	}
	public int GetWatchVideo5()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo5", 0);
		return num;
	}
	public int GetWatchVideo6()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo6", 0);
		return num;
	}
	public int GetWatchVideo7()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo7", 0);
		return num;
	}
	public int GetWatchVideo8()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo8", 0);
		return num;
	}
	public int GetWatchVideo9()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo9", 0);
		return num;
	}
	public int GetWatchVideo10()
	{
		int num = PlayerPrefs.GetInt ("GetWatchVideo10", 0);
		return num;
	}

	public void SetWatchVideo1(int value)
	{
		// The setters write keys that begin with "Get", the same strings the matching getters
		// read, so both sides must keep that prefix.
		PlayerPrefs.SetInt ("GetWatchVideo1", value);
	}
	public void SetWatchVideo2(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo2", value);
	}
	public void SetWatchVideo3(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo3", value);
	}
	public void SetWatchVideo4(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo4", value);
	}
	public void SetWatchVideo5(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo5", value);
	}

	public void SetWatchVideo6(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo6", value);
	}
	public void SetWatchVideo7(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo7", value);
	}
	public void SetWatchVideo8(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo8", value);
	}
	public void SetWatchVideo9(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo9", value);
	}
	public void SetWatchVideo10(int value)
	{
		PlayerPrefs.SetInt ("GetWatchVideo10", value);
	}
	public int GetGraphicLevel()
	{
		// Defaults to 0 when no graphics level has been chosen.
		int num = PlayerPrefs.GetInt ("GraphicSetting", 0);
		return num;
	}
	public void SetGraphicLevel(int num)
	{
		PlayerPrefs.SetInt ("GraphicSetting", num);

	}

	public float GetVolum()
	{
		// Defaults to 1 when nothing has been saved.
		float num = PlayerPrefs.GetFloat("SoundVolume",1);
		return num;
	}
	public void SetVolum(float num)
	{
		PlayerPrefs.SetFloat ("SoundVolume", num);
	}
	public float GetSenstivty()
	{
		// Defaults to 3 when nothing has been saved.
		float num=PlayerPrefs.GetFloat ("senstivity",3);
		return num;
	}
	public void SetSenstivty(float value)
	{
		PlayerPrefs.SetFloat ("senstivity",value);
	}

}
