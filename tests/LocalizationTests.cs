using Xunit;

public class LocalizationTests : GameTest
{
	[Fact]
	public void EnglishStringsComeFromTheShippedFile()
	{
		ILocalizedResource localization = Game.GetLocalizationManager();

		Assert.Equal("EN", localization.GetLanguage());
		Assert.Equal("Novice Knifeman", localization.GetString(12));
		Assert.Equal("!string-not-found", localization.GetString(45));
	}
}
