/// <summary>
/// Names the menu pages; the values run 0 to 5 in declared order.
/// </summary>
public enum eCURRENTPAGE
{
	Menu,
	Settings,
	Store,
	Theme,
	Mode,
	GoatSelection
}
