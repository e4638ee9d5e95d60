/*
 * Fetches the XML document at serverUrl on start and stores its CanRate value in PlayerPrefs. The
 * text is cut at opening key, string and integer tags, and keys are paired with values by
 * position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Rating : MonoBehaviour {
	public string serverUrl;
	WWW www;
	Dictionary<string, string>ratingDictionary =  new Dictionary<string, string>();
	// Use this for initialization
	void Start () {
		StartCoroutine(startRatting(serverUrl));
	}

	IEnumerator startRatting(string url) {		
		www = new WWW(url);
		yield return www;
		// Only a successful response writes CanRate; a failed request leaves the stored value as
		// it was. A response without a CanRate key throws KeyNotFoundException.
		if(string.IsNullOrEmpty(www.error))
		{		
			ratingDictionary = manipulateXMLString(www.text);
			PlayerPrefs.SetString ("CanRate", ratingDictionary["CanRate"].ToString ());	
			
		}
		www.Dispose();

	}
	/// <summary>
	/// Example for &lt;key&gt;CanRate&lt;/key&gt;&lt;string&gt;YES&lt;/string&gt;&lt;/dict&gt;:
	/// splitting gives the pieces "CanRate&lt;/key&gt;" and "YES&lt;/string&gt;&lt;/dict&gt;". The
	/// first piece becomes the key CanRate. The second holds &lt;/dict&gt;, so it is cut at its
	/// first "&lt;/" and gives the value YES.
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
					// A piece starting with its closing tag has pos 0, so an empty final value
					// such as <string></string></dict> adds nothing to values.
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
		// Pairs keys and values by index, so they must line up one-to-one in document order.
		for(int i = 0;i < keys.Count; i++)
		{
			tempDict.Add(keys[i],values[i]);
			
		}
		return tempDict;
	}
}
