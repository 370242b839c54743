/// <summary>
/// What the player steers: the goat on foot, a car or a bike.
/// </summary>
public enum eGAME_CONTROLLER
{
	Character,
	Car,
	Bike
}
