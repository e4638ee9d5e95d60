/*
 * Downloads an XML key/value document from mainServerUrl on start, turns it into a dictionary and
 * copies selected entries into PlayerPrefs. It stores the CanshowCustomPopup flag and seven
 * numbered pairs of Game and Image URLs. MoreGamesForEnd and MoreGamesForMenu later read these
 * values back under the same key names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GetSplashLink : MonoBehaviour {
	/// <summary>
	/// Must be assigned before Start runs, since Start passes it straight to the request.
	/// </summary>
	public static string mainServerUrl;
	public static string sameAppCheck;
	WWW www;
	Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();
	// Use this for initialization
	void Start () {
		StartCoroutine(GetUrl(mainServerUrl));

	}
	
	IEnumerator GetUrl(string url) {
		www = new WWW(url);
		yield return www;
		// On a network error nothing is written, so PlayerPrefs keep whatever values an earlier
		// run stored.
		if(string.IsNullOrEmpty(www.error))
		{			
			ratingDictionary = manipulateXMLString(www.text);		
			PlayerPrefs.SetString ("CanshowCustomPopup", ratingDictionary["CanshowCustomPopup"].ToString ());
			
			// Reads Game1Url..Game7Url and Image1Url..Image7Url. If the response lacks any of
			// these keys, the indexer throws KeyNotFoundException and the coroutine ends there.
			for(int i = 1; i <= 7; i++)
			{
				PlayerPrefs.SetString ("Game" + i + "Url", ratingDictionary["Game" + i + "Url"].ToString ());
				PlayerPrefs.SetString ("Image" + i + "Url", ratingDictionary["Image" + i + "Url"].ToString ());
			}
			
		}
		www.Dispose();
		
	}
	/// <summary>
	/// Splits the text on opening key, string and integer tags, so each piece starts with one
	/// element's content. Pieces holding &lt;/key&gt; become keys and pieces holding
	/// &lt;/string&gt; or &lt;/integer&gt; become values. A value piece that also holds
	/// &lt;/dict&gt; is cut at its first closing tag, which drops the trailing closing tags. For
	/// example, &lt;key&gt;A&lt;/key&gt;&lt;string&gt;B&lt;/string&gt; gives the pieces
	/// "A&lt;/key&gt;" and "B&lt;/string&gt;", so A maps to B.
	/// </summary>
	Dictionary<string,string> manipulateXMLString(string xmlFile)
	{
		List<string> keys = new List<string>();
		List<string> values = new List<string>();
		Dictionary<string,string> tempDict = new Dictionary<string, string> ();
		string tempString = string.Empty;
		string tempString2 = string.Empty;
		string[] slicedStringArray = xmlFile.Split(new string[] { "<key>", "<string>", "<integer>" }, System.StringSplitOptions.None);
		foreach (string s in slicedStringArray)
		{
			if(s.Contains ("</key>"))
			{
				
				tempString = s.Replace ("</key>", string.Empty);
				tempString = tempString.Trim ();
				keys.Add (tempString);
			}
			if(s.Contains ("</string>"))
			{
				if(s.Contains ("</dict>"))
				{
					int pos = s.IndexOf ("</");
					string tempString3 = s;
					if(pos>0)
					{
						tempString3 = tempString3.Substring(0,pos);
						tempString3 = tempString3.Trim ();
						values.Add (tempString3);
					}
				}
				else
				{
					tempString2 = s.Replace ("</string>", string.Empty);
					tempString2 = tempString2.Trim ();
					values.Add (tempString2);
				}
			}
			else if (s.Contains ("</integer>"))
			{
				if(s.Contains ("</dict>"))
				{
					int pos = s.IndexOf ("</");
					string tempString3 = s;
					if(pos>0)
					{
						tempString3 = tempString3.Substring(0,pos);
						tempString3 = tempString3.Trim ();
						values.Add (tempString3);
					}
				}
				else
				{
					
					tempString2 = s.Replace ("</integer>", string.Empty);
					tempString2 = tempString2.Trim ();
					values.Add (tempString2);
				}
			}
		}
		// Pairs keys and values by index, so each key needs a value in the same order; a duplicate
		// key makes Dictionary.Add throw.
		for(int i = 0;i < keys.Count; i++)
		{
			tempDict.Add(keys[i],values[i]);
			
		}
		return tempDict;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
