using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives the text for a key in the current language, which is the device language. Each Country
/// entry pairs a language with its text table (Resources/Language/&lt;Language&gt;.txt, one
/// "key TAB text" a line); a language without an entry reads the first entry's table. Only English
/// is shipped.
/// </summary>
public class LanguageManager
{
	private static LanguageManager _instance = null;

	public List<Country> _countryList = new List<Country>();
	private Dictionary<string, string> _words = new Dictionary<string, string>();

	public static LanguageManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new LanguageManager();
			_instance._Init();
		}
		return _instance;
	}

	void _Init()
	{
		Country english = new Country();
		english.CountryLanguage = SystemLanguage.English;
		english.TXTFile = Resources.Load("Language/English");
		english.ImageList = new List<ImageWord>();
		_countryList.Add(english);

		Country country = _countryList[0];
		for (int i = 0; i < _countryList.Count; i++)
		{
			if (_countryList[i].CountryLanguage == GetLanguage())
			{
				country = _countryList[i];
			}
		}

		string[] lines = (country.TXTFile as TextAsset).text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			int tab = line.IndexOf('\t');
			if (tab > 0)
			{
				_words[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
	}

	public SystemLanguage GetLanguage()
	{
		return Application.systemLanguage;
	}

	/// <summary>
	/// A key missing from the table gives the key itself.
	/// </summary>
	public string GetWord(string key)
	{
		string word;
		if (_words.TryGetValue(key, out word))
		{
			return word;
		}
		return key;
	}
}
