/*
 * Checks that the localization manager takes its language, strings, character map, fonts and the
 * main menu's title material from the current culture. The base class sets en-US before each test,
 * and a test that needs another language sets CurrentCulture before it first asks
 * Game.GetLocalizationManager for anything.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest
{
	[Fact]
	public void EnglishStringsComeFromTheShippedFile()
	{
		ILocalizedResource localization = Game.GetLocalizationManager();

		Assert.Equal("EN", localization.GetLanguage());
		Assert.Equal("Novice Knifeman", localization.GetString(12));
		// An index with no entry in the English file gives this marker string instead of throwing.
		Assert.Equal("!string-not-found", localization.GetString(45));
	}

	/// <summary>
	/// Chinese for China keeps its country in the code and Japanese does not, while Swahili, which
	/// has no strings of its own, falls back to English.
	/// </summary>
	[Theory]
	[InlineData("zh-CN", "ZH_CN")]
	[InlineData("ja-JP", "JA")]
	[InlineData("sw-KE", "EN")]
	public void LanguageComesFromTheDevice(string culture, string language)
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		Assert.Equal(language, Game.GetLocalizationManager().GetLanguage());
	}

	[Fact]
	public void EncodeMapsThroughTheDeviceLanguageCharmapEvenWhenCalledFirst()
	{
		CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
		ILocalizedResource localization = Game.GetLocalizationManager();

		// The Japanese charmap is used even though encode is the first call after the culture
		// changes, and a character missing from that map throws KeyNotFoundException.
		Assert.Equal("ba!", localization.encode("ab!"));
		Assert.Throws<KeyNotFoundException>(() => localization.encode("é"));
	}

	[Fact]
	public void EncodeWithoutACharmapKeepsTheText()
	{
		Assert.Equal("ab!", Game.GetLocalizationManager().encode("ab!"));
	}

	[Fact]
	public void FontsComeFromTheLanguageThenFromEnglish()
	{
		CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
		ILocalizedResource localization = Game.GetLocalizationManager();

		Assert.Equal("ARIALUNI18", localization.getFont("ARIALUNI18").name);
		Assert.Equal("Freeroad_24", localization.getFont("Freeroad_24").name);
		// A font found neither among the Japanese fonts nor among the English ones gives null.
		Assert.Null(localization.getFont("ARIALUNI23"));
	}

	[Theory]
	[InlineData("zh-CN", "Title_ZH_CN")]
	[InlineData("zh-TW", "Title_ZH")]
	[InlineData("ja-JP", "Title_JA")]
	[InlineData("fr-FR", "Title_EN")]
	public void TitleMaterialFollowsTheLanguage(string culture, string material)
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		Load("MainMenu");
		Assert.Equal(material, GameObject.Find("MainTitle").renderer.material.name);
	}
}
