/// <summary>
/// The game's own store page, opened by the rate-me button. The package id is the one the store's
/// product ids use.
/// </summary>
public static class GlobalStrings
{
	public const string s_GameURL = "https://play.google.com/store/apps/details?id=com.cowboy.horse.simulator";
}
