/// <summary>
/// Values shared across scenes, and the PlayerPrefs keys the scripts save under.
/// </summary>
public static class GlobalVariables
{
	public static bool				g_bIsAnimationAvaliable		=	false;
	public static string			g_sSceneToBeLoaded			=	string.Empty;
	public static int				g_iCurrentGoatSelected		=	1;
	public const int				g_iTotalGoatCharacters		=	5;
	public const int				g_iTotalThemes				=	3;
	
	public const string				g_sTotalPointsScored		=	"TotalPointsScored";
	public const string				g_sCurrentScore				=	"CurrentScore";
	public const string				g_sEnabledGoat				=	"EnabledGoat";
	public const string				g_sEnabledTheme				=	"EnabledTheme";
	// Prefixes: the achievement's number, 1 to 10, is appended.
	public const string				g_sAchievementBool			=	"AchievementBool";
	public const string				g_sAchievementCurVal		=	"AchievementCurVal";
	public const string				g_sAchievementTarget		=	"AchievementTarget";
	
	public static eGAME_THEME		mGameTheme;
	public static eGAMEPLAY_MODE	mGamePlayMode;
}
