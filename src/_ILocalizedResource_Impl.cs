/*
 * Supplies localized text and fonts from Resources folders under localization/ followed by the
 * language name. The language is chosen once, on the first call of any public method. In the
 * editor it is English; otherwise it is the Android default locale mapped to a Languages name,
 * with English as the fallback. GetString scans the language's strings asset for the entry at a
 * numeric index, and the TXT_ and MSG_ constants are those indices. getFont falls back to the
 * English font folder, and encode remaps each character through the language's charmap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

 //Localized resource: Unity implementation
public class _ILocalizedResource_Impl : MonoBehaviour, ILocalizedResource
{
	public enum Languages
	{
		EN,//0:		English
		DE,//1:		German
		JA,//2:		Japanese
		ZH_CN,//3:		Simplified Chinese
		ZH,//4:		Traditional Chinese
		CS,//5:		Czech
		DA,//6:		Danish
		NL,//7:		Dutch
		FI,//8:		Finnish
		FR,//9:		French
		EL,//10:	Greek
		HE,//11:	Hebrew
		HI,//12:	Hindi
		IT,//13:	Italian
		KO,//14:	Korean
		NB,//15:	Norwegian
		PL,//16:	Polish
		PT,//17:	Portuguese
		RU,//18:	Russian
		ES,//19:	Spanish
		SV,//20:	Swedish
		TR,//21:	Turkish
		TL,//22:	Tagalog
		AR,//23:	Arabic
		IN,//24:	Indonesian
		MS,//25:	Malay
		TH,//26:	Thai
		ZH_TW,//27:	Traditional Chinese (Taiwan)
		ZH_HANT,//28:	Traditional Chinese (Hong Kong)
		IW,//29:	Hebrew
	}
	public const string RESOURCE_PATH = @"localization/";

	/// <summary>
	/// Index 0 of each strings file. The constants below are the entry positions that GetString
	/// counts to.
	/// </summary>
	public const int LANGUAGE = 0;
	
	// Message texts
	public const int MSG_DESCRIPTION	= 1;
	public const int MSG_FEATURES_1		= 2;
	public const int MSG_FEATURES_2		= 3;
	public const int MSG_FEATURES_3		= 4;
	public const int MSG_PROMO			= 5;
	
	// Instruction texts
	public const int TXT_INSTRUCTION 	= 6;
	public const int TXT_TUTORIAL1	 	= 7;
	public const int TXT_TUTORIAL2	 	= 8;
	public const int TXT_TUTORIAL3	 	= 9;
	public const int TXT_TUTORIAL4	 	= 10;
	
	// Achievement texts
	public const int TXT_ACHIEVEMENTS	= 11;
	public const int TXT_ACH_NOVICE		= 12;
	public const int TXT_ACH_PERFECT	= 13;
	public const int TXT_ACH_ULTIMATE	= 14;
	public const int TXT_ACH_PINKY		= 15;
	public const int TXT_ACH_THUMB		= 16;
	public const int TXT_ACH_INDEX		= 17;
	public const int TXT_ACH_KILLME		= 18;
	public const int TXT_ACH_DEADLY		= 19;
	public const int TXT_ACH_SKETCH		= 20;
	public const int TXT_ACH_FAST		= 21;
	public const int TXT_UNLOCK1		= 22;
	public const int TXT_UNLOCK2		= 23;
	public const int TXT_UNLOCK3		= 24;
	public const int TXT_UNLOCK4		= 25;
	public const int TXT_UNLOCK5		= 26;
	public const int TXT_UNLOCK6		= 27;
	public const int TXT_UNLOCK7		= 28;
	public const int TXT_UNLOCK8		= 29;
	public const int TXT_UNLOCK9		= 30;
	public const int TXT_UNLOCK10		= 31;
	public const int TXT_UNLOCK11		= 32;
	public const int TXT_UNLOCK12		= 33;
	public const int TXT_UNLOCK13		= 34;
	public const int TXT_UNLOCK14		= 35;
	public const int TXT_UNLOCK15		= 36;

	// Fail texts
	public const int TXT_FAIL			= 37;
	
	// Loading texts
	public const int TXT_LOADING		= 38;

	public const int TXT_POST_SCORE		= 39;
	public const int TXT_EXIT_CONFIRM	= 40;

	public const int MSG_RATE_APP		= 41;
	public const int MSG_FREE_APP		= 42;
	public const int MSG_DOWNLOAD_NOW	= 43;
	public const int MSG_FEEDBACK		= 44;

	private Languages m_curLang;
	private bool m_hasInit;

	private void SetLanguage()
	{
		// In the editor the device locale is not queried and English is always used.
		if (Application.isEditor) {
			m_curLang = Languages.EN;
			return;
		}
		string lang = null;	
		using (AndroidJavaClass cls = new AndroidJavaClass("java.util.Locale")) {
			using (AndroidJavaObject loc = cls.CallStatic<AndroidJavaObject>("getDefault")) {            
				lang = loc.Call<string>("getLanguage");
				// Only Chinese adds the country. "zh" with "CN" becomes "zh_CN" and then ZH_CN,
				// while "zh" with "HK" gives ZH_HK, which has no member and falls back to English.
				if (lang.CompareTo("zh")==0) {
					lang = lang + "_" + loc.Call<string>("getCountry");
				}
			}
		}
		try {
			// Enum.Parse needs an exact member name; "de" becomes DE, for example. An unknown code
			// throws, and English is used instead.
			m_curLang = (Languages)Enum.Parse(typeof(Languages), lang.ToUpper());
		}
		catch {
			m_curLang = Languages.EN;
		}
	}
	
	private void init()
	{
		if (m_hasInit)
			return;
		SetLanguage();
		m_hasInit = true;
	}
	public string encode(string p_str)
	{
		init();
		// The charmap is a comma-separated list of code points, and position i in the list is the
		// output code for a character equal to that number. Without a charmap the text is returned
		// unchanged.
		TextAsset charmapFile = Resources.Load(RESOURCE_PATH + m_curLang + @"/charmap") as TextAsset;
		
		if (charmapFile == null)
			return p_str;
		
		Dictionary<int,int> map = new Dictionary<int, int>();
		string[] charmapString = charmapFile.text.Split(new char[]{','});
		// The field after the final comma is not parsed. If a number appears twice, its later
		// position overwrites the earlier one.
		for (int i=0; i<charmapString.Length-1; i++)
		{
			map[int.Parse(charmapString[i])] = i;
		}
		
		
		string ret = string.Empty;
		char[] chars = p_str.ToCharArray();
		for (int i=0; i<chars.Length; i++)
		{
			// Each character is looked up in the map, so a character missing from the charmap
			// throws KeyNotFoundException. For example, the list "72,105," turns "Hi" into the
			// characters with codes 0 and 1.
			ret += char.ConvertFromUtf32(map[Convert.ToInt32(chars[i])]);
		}
		
		return ret;
	}
	
	/// <summary>
	/// Tries the current language's Fonts folder first, then localization/en/Fonts. Returns null if
	/// the font is in neither.
	/// </summary>
	public Font getFont(string p_font)
	{
		init();
		UnityEngine.Object tmpPref = null;
		Font fontObj = null;
		tmpPref = Resources.Load(RESOURCE_PATH + m_curLang + @"/Fonts/" + p_font, typeof(Font));
		fontObj = tmpPref as Font;
		if (fontObj != null)
			return fontObj;

		tmpPref = Resources.Load(RESOURCE_PATH + "en/Fonts/" + p_font, typeof(Font));
		fontObj = tmpPref as Font;
		if (fontObj != null)
			return fontObj;
		return fontObj;
	}
	
	public string GetString(int p_stringIdx)
	{
		init();
		// The strings asset is reloaded and scanned from the start on every call. If the asset is
		// missing, the cast gives null and this line throws.
		Stream stream = new MemoryStream((Resources.Load(RESOURCE_PATH + m_curLang + @"/strings") as TextAsset).bytes);
        StreamReader reader = new StreamReader(stream);
		
		int index = 0;
		string retStr = string.Empty;
		while (!reader.EndOfStream)
		{
			// Code 1 ends an entry. Each entry that ends before the wanted index is discarded and
			// counted. For index 2, the first two entries are skipped and the third is returned
			// when its own terminator is read. An entry with no code 1 after it is never returned.
			int c = reader.Read();
			if (c != 1)
			{
				retStr += char.ConvertFromUtf32(c);
			}
			else if (index != p_stringIdx)
			{
				retStr = string.Empty;
				index++;
			}
			else
				return retStr;
		}		
		// Returned when the file ends before the wanted entry has been terminated.
		return "!string-not-found";
	}
	
	public string GetLanguage()
	{
		init();
		// Gives the enum name, e.g. "ZH_CN", which is the form callers compare against.
		return string.Empty + m_curLang;
	}
}
