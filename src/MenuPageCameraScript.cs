/*
 * Moves the menu camera between pages and between goats. rotateCameraBasedOnButtonClick records
 * the target page, stops any running iTween on the camera and tweens it to that page's marker,
 * while Update eases its Euler angles toward the new heading each frame. moveCameraOnGoatChange
 * slides the camera along z to a fixed slot per goat and hides the arrows and the previous goat's
 * details. Its completion callback shows them again and clears the shared animation flag.
 */
using UnityEngine;
public class MenuPageCameraScript : MonoBehaviour 
{	
	#region All Declarations	
	
	private static MenuPageCameraScript	_instance;	

	[SerializeField] private GameObject 	mg_SettingsPos			=	null;
	[SerializeField] private GameObject 	mg_MenuPos				=	null;
	[SerializeField] private GameObject 	mg_GoatSelectonStartPos	=	null;
	[SerializeField] private GameObject 	mg_ThemePos				=	null;
	[SerializeField] private GameObject 	mg_ModePos				=	null;
	[SerializeField] private GameObject 	mg_StorePos				= 	null;
	
	public eCURRENTPAGE						mNextPage;
	
	/// <summary>
	/// Once set, nothing in this class clears it, so Update keeps easing toward _newAngle.
	/// </summary>
	private bool 							mb_Update				=	false;
	
	private Vector3 						_newAngle, _newPos;
	
	#endregion -----------------------------
	
	/// <summary>
	/// Finds the scene's instance on first access and caches it; returns null if none exists.
	/// </summary>
	public static MenuPageCameraScript mInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance 			= 	FindObjectOfType<MenuPageCameraScript>();
			}
			
			return _instance;
		}		
	}
	
	public void RequestToCameraMovement()
	{
		GlobalVariables.g_bIsAnimationAvaliable		=	false;
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath("InitialEntryAnimation"),"time",15f));
	}
	
	void Update()
	{
		if(mb_Update == true)
		{
				// Slerping with Time.deltaTime as the fraction covers a share of the remaining
				// angle each frame, so the turn slows as it nears the target.
				transform.eulerAngles 				=   Vector3.Slerp(transform.eulerAngles,_newAngle, Time.deltaTime);
		}
	}
	
	public void rotateCameraBasedOnButtonClick(Vector3 rotation, eCURRENTPAGE _page)
	{		
		mNextPage 							= 	_page;
		
		mb_Update							=	true;
		
		// The target is relative to the current angles; for example, -30 on y starting from 90
		// gives 60.
		_newAngle							=	transform.eulerAngles + rotation;
		
		// Removing the running iTween stops an earlier move, including the entry path, before the
		// new move starts.
		if(gameObject.GetComponent<iTween>())
		{
			Destroy(gameObject.GetComponent<iTween>());
		}
		
		switch (mNextPage) 
		{
			// Page targets keep the camera's current height and take x and z from the marker;
			// GoatSelection takes the marker's full position. Page values not listed leave _newPos
			// as it was.
			case eCURRENTPAGE.Settings:
				_newPos							=	new Vector3(mg_SettingsPos.transform.position.x,transform.position.y,mg_SettingsPos.transform.position.z);					
				break;
			case eCURRENTPAGE.Menu:
				_newPos							=	new Vector3(mg_MenuPos.transform.position.x,transform.position.y,mg_MenuPos.transform.position.z);					
				break;
			case eCURRENTPAGE.Mode:
				_newPos							=	new Vector3(mg_ModePos.transform.position.x,transform.position.y,mg_ModePos.transform.position.z);					
				break;
			case eCURRENTPAGE.Theme:
				_newPos							=	new Vector3(mg_ThemePos.transform.position.x,transform.position.y,mg_ThemePos.transform.position.z);					
				break;
			case eCURRENTPAGE.Store:
				_newPos							=	new Vector3(mg_StorePos.transform.position.x,transform.position.y,mg_StorePos.transform.position.z);					
				break;
			case eCURRENTPAGE.GoatSelection:
				_newPos							=	mg_GoatSelectonStartPos.transform.position;					
				break;
		
		}
		
		iTween.MoveTo(gameObject,iTween.Hash("position", _newPos,"time",2.5f,"easetype",iTween.EaseType.easeOutQuart));
	}
	
	
	#region HorseCamMove
	[SerializeField] GameObject[] mg_HorseDetails = new GameObject[5];
	
	/// <summary>
	/// Camera z for goat ids 1 to 5, indexed by id minus 1.
	/// </summary>
	private float[] campos =new float[]{2.41f,-3.6f ,-9.8f,-16.17f,-22.1f};
	
	
	int horseid;
	public void moveCameraOnGoatChange(int prevGoat, int nextGoatID)
	{
		// Saved for EanbleTouchAfterAniamtion, which runs after the tween ends. Both ids must be 1
		// to 5 to index the arrays; for example, going from 2 to 4 tweens z to -16.17 over 2 s.
		horseid=nextGoatID - 1;
		if(prevGoat < nextGoatID)      
		{
			iTween.MoveTo(gameObject,iTween.Hash("z",campos[nextGoatID-1],"time",2f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","EanbleTouchAfterAniamtion","oncompletetarget",gameObject));
		}
		else if (prevGoat > nextGoatID)
		{
			iTween.MoveTo(gameObject,iTween.Hash("z",campos[nextGoatID-1],"time",2f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","EanbleTouchAfterAniamtion","oncompletetarget",gameObject));
		} 
		
		// When the two ids are equal, neither branch starts a tween, so no completion callback
		// runs from here to show these again.
		mg_HorseDetails[prevGoat-1].guiTexture.enabled=false;
		rightArrow.guiTexture.enabled=false;
		leftArrow.guiTexture.enabled=false;
				
	}
	
    [SerializeField] private GameObject leftArrow;
	[SerializeField] private GameObject rightArrow;
	public void EanbleTouchAfterAniamtion()
	{
		rightArrow.guiTexture.enabled=true;
		leftArrow.guiTexture.enabled=true;
		
		// Shows the details of the goat now in view and clears the shared flag.
		mg_HorseDetails[horseid].guiTexture.enabled=true;
		GlobalVariables.g_bIsAnimationAvaliable=false;
	}
	#endregion HorseCamMove
}
