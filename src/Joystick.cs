using UnityEngine;

/// <summary>
/// The on-screen joystick; the tutorial switches it off and on.
/// </summary>
public class Joystick : MonoBehaviour 
{
}
