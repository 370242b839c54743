using UnityEngine;

/// <summary>
/// Keeps the camera distance behind and height above the goat's CamLookAt, looking at it.
/// </summary>
public class SmooothFollowCamera : MonoBehaviour 
{
	public float 	distance	=	3f;
	public float 	height		=	1.5f;
	
	[SerializeField]
	private Transform	target	=	null;
	
	void Start()
	{
		// The goat is chosen at load, so its look-at point is found once the scene is awake.
		if(target == null)
		{
			target = GameObject.Find("CamLookAt").transform;
		}
	}
	
	void LateUpdate()
	{
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
