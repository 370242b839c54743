using UnityEngine;

/// <summary>
/// A vehicle the goat can ride: its Rigidbody is kinematic while parked and physical while driven.
/// </summary>
public class CarUserControl : MonoBehaviour 
{
	private static CarUserControl _instance;
	public static CarUserControl Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<CarUserControl>();
			}
			return _instance;
		}
	}
	
	public void SetRigidBodyForCar(bool parked)
	{
		GetComponent<Rigidbody>().isKinematic = parked;
	}
}
