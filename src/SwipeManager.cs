/*
 * Lays out a row of transforms along the x axis from a shared swipe value. Start hands
 * SwipeHandler the item count and the scroll range, and OnEnable resets its position to zero. Each
 * frame, Update reads the handler's smoothed value and places every item.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour {
	public Transform[] obj							= new Transform[0];
	
	public float minXPos;
	public float maxXPos							= 115.0f;
	
	private float xDist;
	
	public int maxValue								= 3;
    private float swipeSmoothFactor					= 1.0f;
	
    public static SwipeManager SharedInstance
	{
        get 
		{
            if (_instance == null) 
			{
                _instance = FindObjectOfType(typeof(SwipeManager)) as SwipeManager;
            }
            return _instance;
        }
    }
    private static SwipeManager _instance = null;
	
	void Start () 
	{
		xDist = maxXPos - minXPos;
		
		SwipeHandler.SharedInstance.skipAutoSetup = true;
		SwipeHandler.SharedInstance.clickEdgeToSwitch = false;
		
		SwipeHandler.SharedInstance.SetMouseRect(ScaleController.scaledRect(0,145f,1280,480));
		
		SwipeHandler.SharedInstance.NumberOfLevel = obj.Length;
		
		// The scroll range is the item count minus the number of items in view. With five items
		// and a maxValue of 3 the range is 2, so partWidth is 960 / 2 = 480 and swipeSmoothFactor
		// is 0.5.
		SwipeHandler.SharedInstance.maxValue      = (SwipeHandler.SharedInstance.NumberOfLevel - maxValue);		
		SwipeHandler.SharedInstance.partWidth     = (960 / SwipeHandler.SharedInstance.maxValue);
		
		SwipeHandler.SharedInstance.Setup ();
		
		swipeSmoothFactor = 1.0f / SwipeHandler.SharedInstance.maxValue;
	}
	
	void OnEnable ()
	{
		SwipeHandler.SharedInstance.startValue = 0;
		SwipeHandler.SharedInstance.currentValue = 0;
		
		SwipeHandler.SharedInstance.Setup ();	  
	}
	
	void Update () 
	{
		for(int i = 0 ; i < SwipeHandler.SharedInstance.NumberOfLevel ; i++)
		{
			// Items sit xDist * swipeSmoothFactor apart and the whole row shifts left by the same
			// step per unit of smoothValue. With minXPos 0, maxXPos 115 and factor 0.5, item 2
			// sits at 115 when smoothValue is 0 and at 57.5 when it is 1.
			obj[i].position = new Vector3(minXPos + i * (xDist * swipeSmoothFactor) - ((SwipeHandler.SharedInstance.smoothValue * swipeSmoothFactor) * xDist),obj[i].position.y,obj[i].position.z);
		}
	}
}
