using UnityEngine;

/// <summary>
/// Turns the vehicle one full turn about y over 1 s when the goat gets on.
/// </summary>
public class ObjectRotationScript : MonoBehaviour 
{
	private float mf_DegreesLeft = 0f;
	
	public void RotateCarForAnimation()
	{
		mf_DegreesLeft = 360f;
	}
	
	void Update()
	{
		if(mf_DegreesLeft <= 0f)
		{
			return;
		}
		float step			=	Mathf.Min(360f * Time.deltaTime, mf_DegreesLeft);
		mf_DegreesLeft		-=	step;
		transform.rotation	=	transform.rotation * Quaternion.Euler(0f, step, 0f);
	}
}
