using UnityEngine;

/// <summary>
/// The goat the player plays: its clips and its collider.
/// </summary>
public class CharacterController : MonoBehaviour 
{
	private static CharacterController _instance;
	public static CharacterController Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<CharacterController>();
			}
			return _instance;
		}
	}
	
	// Raised while an attacking animal touches the goat.
	public static bool mb_EnemyHit = false;
	
	[SerializeField] private Animation		m_Animation		=	null;
	[SerializeField] private AnimationClip	m_JumpClip		=	null;
	[SerializeField] private AnimationClip	m_DrivingClip	=	null;
	[SerializeField] private AnimationClip	m_IdleClip		=	null;
	
	public void Jump(bool isJump)
	{
		if(isJump)
		{
			m_Animation.CrossFade(m_JumpClip.name);
		}
	}
	
	public void DisableCollider()
	{
		GetComponent<Collider>().enabled = false;
	}
	
	public void EnableCarDrivingAnimation()
	{
		m_Animation.CrossFade(m_DrivingClip.name);
	}
	
	public void DisableCarDrivingAnimation()
	{
		m_Animation.CrossFade(m_IdleClip.name);
		GetComponent<Collider>().enabled = true;
		// Set down beside the vehicle, out of reach of the car (4.5) and bike (4) mount checks.
		transform.position = transform.parent.position + new Vector3(5f, 0f, 0f);
	}
}
