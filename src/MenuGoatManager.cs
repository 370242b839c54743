/*
 * Keeps a menu goat animating with a random chain of idle, eat and roar clips. Once a random
 * number of clips has played, the goat whose id matches GoatMenuHandler's selected id walks one of
 * two named iTween paths, and then the chain restarts. animationCallback starts each cycle,
 * changeAnimation picks and plays a clip, and a coroutine calls changeAnimation again as the clip
 * nears its end.
 */
using UnityEngine;
using System.Collections;

public class MenuGoatManager : MonoBehaviour 
{
	
    [SerializeField] private AnimationClip 		idleAnimation1				=	null;
	[SerializeField] private AnimationClip 		idleAnimation2				=	null;
	[SerializeField] private AnimationClip		eatAnimtion					=	null;
	[SerializeField] private AnimationClip 		roarAniamtion				=	null;
	[SerializeField] private AnimationClip 		walkAniamtion				=	null;
	
	[SerializeField] private float				mf_Idle1Speed				=	0f;
	[SerializeField] private float				mf_Idle2Speed				=	0f;
	[SerializeField] private float				mf_EatSpeed					=	0f;
	[SerializeField] private float				mf_RoarSpeed				=	0f;
	[SerializeField] private float				mf_GoatWalkSpeed			=	0f;
	
	[SerializeField] private int				mi_GoatID					=	1;
	
	[SerializeField] private Animation			m_Animtion					=	null;
	
	public Material _mat;
    public Texture _tex;
	
	/// <summary>
	/// Target clip count for the current cycle and the number played so far.
	/// </summary>
	int mi_TotalAnimationCount 				=	0;
	int mi_CompletedAnimationCount 			=	0;
	
	void Start()
	{		
		_mat.mainTexture = _tex;
		animationCallback();
	}
	
	void walkAniamtionCall()
	{		
		m_Animtion.CrossFade(walkAniamtion.name);
		m_Animtion[walkAniamtion.name].speed	=	mf_GoatWalkSpeed;
		SoundHandler.Instance.PlayGoatWalkSound(true);
		
		int randomPath								=	Random.Range(0,2);
		// Path names are built as Goat<id>Path1 or Goat<id>Path2; for example goat 2 picks
		// Goat2Path1 or Goat2Path2, and the chosen name must exist as an iTweenPath.
		string mLocalPathName						=	"Goat"+mi_GoatID+"Path";
		
		if(randomPath == 0)
			mLocalPathName							+=	"1";
		else 
			mLocalPathName							+=	"2";
		
		// When the 20 s walk ends, animationCallback starts a fresh cycle.
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath(mLocalPathName),"time",20f,"easetype",iTween.EaseType.linear,"orienttopath",true,"oncomplete","animationCallback","oncompletetarget",gameObject));
	}
	
	public void animationCallback()
	{
		// Random.Range with ints excludes the upper bound, so the target is 3 to 6.
		mi_TotalAnimationCount			=	Random.Range(3,7);
		mi_CompletedAnimationCount		=	0;
		changeAnimation();
	}
	
	void changeAnimation()
	{
		// Trace with a target of 4: calls 1 to 4 play clips and call 5 walks if this goat is
		// selected. An unselected goat resets to 0 on call 5, still plays a clip, and keeps
		// idling.
		mi_CompletedAnimationCount++;
		
		// Walking needs both the count past its target and this goat being the selected one; any
		// other outcome plays an idle clip, and a count past its target starts again.
		if((mi_CompletedAnimationCount > mi_TotalAnimationCount) && (mi_GoatID == GoatMenuHandler.Instance.mi_SelectedGoatID))
		{
			if(mi_GoatID == GoatMenuHandler.Instance.mi_SelectedGoatID)
			{
				walkAniamtionCall();
			}
			return;
		}
		else if(mi_CompletedAnimationCount > mi_TotalAnimationCount)
		{
			mi_CompletedAnimationCount				=	0;
		}
		
		
		// The walk sound is switched off on every clip, including the first one after a walk.
		SoundHandler.Instance.PlayGoatWalkSound(false);
		
		int mRandomANiamtionIndex					=	Random.Range(0,4);
		
		AnimationClip mClipToPlay					=	idleAnimation1;
		
		float mf_Speed								=	1f;
		
		switch(mRandomANiamtionIndex)
		{
			case 0:
				mClipToPlay							=	idleAnimation1;
				mf_Speed							=	mf_Idle1Speed;
				break;
			case 1:
				mClipToPlay							=	idleAnimation2;
				mf_Speed							=	mf_Idle2Speed;
				break;
			case 2:
				mClipToPlay							=	eatAnimtion;
				mf_Speed							=	mf_EatSpeed;
				break;
			case 3:
				mClipToPlay							=	roarAniamtion;
				mf_Speed							=	mf_RoarSpeed;
				break;
		}
		
		m_Animtion.CrossFade(mClipToPlay.name,0.25f); 
		m_Animtion[mClipToPlay.name].speed			=	mf_Speed;
		StartCoroutine(animationHandlerCoroutiune(mClipToPlay));
	}
	
	IEnumerator animationHandlerCoroutiune(AnimationClip animationClipToPlay)
	{
		// The next clip's 0.25 s cross-fade starts 0.15 s before the clip's length has elapsed;
		// the wait uses the clip's own length, not the speed set on its state.
		yield return new WaitForSeconds(animationClipToPlay.length - 0.15f);
		changeAnimation();
	}
}
