using UnityEngine;

/// <summary>
/// The player's language, taken from the device when the manager starts. English players get
/// US units (lbs, inch); every language other than Japanese gets the English texts.
/// </summary>
public class LanguageManager : Singleton<LanguageManager>
{
	private SystemLanguage mLanguage;

	void Awake()
	{
		mLanguage = Application.systemLanguage;
	}

	public SystemLanguage inLanguage
	{
		get { return mLanguage; }
	}

	/// <summary>
	/// 米国英語か (US units)
	/// </summary>
	public bool CheckUSAEnglish()
	{
		return mLanguage == SystemLanguage.English;
	}

	/// <summary>
	/// 日本語以外か
	/// </summary>
	public bool NotJapaneseLanguage()
	{
		return mLanguage != SystemLanguage.Japanese;
	}
}
