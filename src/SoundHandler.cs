/*
 * Plays the game's sound effects through the AudioSource on this object, and other scripts reach
 * it through Instance. Short effects go out as one-shots that can overlap. The walk sound instead
 * becomes the source's own clip, set to loop until it is stopped.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects on this object's AudioSource.
/// </summary>
public class SoundHandler : MonoBehaviour 
{
	private static SoundHandler _instance;
	public static SoundHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				// A missing or destroyed instance makes the getter search the scene again; with no
				// SoundHandler there, it returns null.
				_instance = FindObjectOfType<SoundHandler>();
			}
			return _instance;
		}
	}
	
	[SerializeField] private AudioClip		m_ButtonClick		=	null;
	[SerializeField] private AudioClip		m_Upgrade			=	null;
	[SerializeField] private AudioClip		m_LevelFailed		=	null;
	[SerializeField] private AudioClip		m_LevelComplete		=	null;
	[SerializeField] private AudioClip		m_HitBox			=	null;
	[SerializeField] private AudioClip		m_HitSteel			=	null;
	[SerializeField] private AudioClip		m_HitWood			=	null;
	[SerializeField] private AudioClip		m_HitTrafficLight	=	null;
	[SerializeField] private AudioClip		m_GoatWalk			=	null;
	
	public void PlayButtonClick()		{ audio.PlayOneShot(m_ButtonClick); }
	public void PlayUpgradeAudio()		{ audio.PlayOneShot(m_Upgrade); }
	public void playOnLevelFailed()		{ audio.PlayOneShot(m_LevelFailed); }
	public void playOnLevelComplete()	{ audio.PlayOneShot(m_LevelComplete); }
	public void PlayHitBox()			{ audio.PlayOneShot(m_HitBox); }
	public void PlayHitSteel()			{ audio.PlayOneShot(m_HitSteel); }
	public void PlayHitWood()			{ audio.PlayOneShot(m_HitWood); }
	public void PlayHitTRafficLight()	{ audio.PlayOneShot(m_HitTrafficLight); }
	
	/// <summary>
	/// Starts the looping walk clip, or stops it.
	/// </summary>
	public void PlayGoatWalkSound(bool isWalking)
	{
		if(isWalking)
		{
			audio.clip = m_GoatWalk;
			audio.loop = true;
			// Play starts the clip from its beginning, even when it is already playing.
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}
}
