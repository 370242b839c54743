using UnityEngine;

/// <summary>
/// A short press animation on a button: it grows a little and comes back, 0.1 s each way. Given a
/// target, it then sends ButtonClickAnimationComplete to it.
/// </summary>
public class ButtonScalingAnimation : MonoBehaviour 
{
	private Vector3		m_OriginalScale;
	private bool		mb_IsAnimating		=	false;
	private GameObject	mg_Target			=	null;
	
	public void OnButtonClick()
	{
		OnButtonClick(null);
	}
	
	public void OnButtonClick(GameObject target)
	{
		if(!mb_IsAnimating)
		{
			m_OriginalScale = transform.localScale;
		}
		mb_IsAnimating	=	true;
		mg_Target		=	target;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", m_OriginalScale + new Vector3(0.01f, 0.01f, 0f), "time", 0.1f, "easetype", iTween.EaseType.linear,
		                                       "oncomplete", "ScaleBackAfterPress", "oncompletetarget", gameObject));
	}
	
	void ScaleBackAfterPress()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", m_OriginalScale, "time", 0.1f, "easetype", iTween.EaseType.linear,
		                                       "oncomplete", "OnPressAnimationComplete", "oncompletetarget", gameObject));
	}
	
	void OnPressAnimationComplete()
	{
		mb_IsAnimating = false;
		if(mg_Target)
		{
			mg_Target.SendMessage("ButtonClickAnimationComplete");
		}
	}
}
