/// <summary>
/// The three themes, as counted by GlobalVariables.g_iTotalThemes.
/// </summary>
public enum eGAME_THEME
{
	Theme_Village,
	Theme_City,
	Theme_Jungle
}
