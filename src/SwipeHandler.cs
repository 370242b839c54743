using UnityEngine;

/// <summary>
/// Turns a mouse drag that starts inside the mouse rect into steps of currentValue, one per
/// partWidth pixels dragged (a drag to the left is the next step), and eases smoothValue toward it.
/// </summary>
public class SwipeHandler : MonoBehaviour 
{
	private static SwipeHandler _instance;
	public static SwipeHandler SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<SwipeHandler>();
			}
			return _instance;
		}
	}
	
	public bool		skipAutoSetup		=	false;
	public bool		clickEdgeToSwitch	=	true;
	public int		NumberOfLevel		=	0;
	public int		maxValue			=	0;
	public int		startValue			=	0;
	public int		currentValue		=	0;
	public int		partWidth			=	1;
	public float	smoothValue			=	0f;
	
	private Rect	m_MouseRect;
	private bool	mb_IsDragging		=	false;
	private float	mf_DragStartX		=	0f;
	private int		mi_DragStartValue	=	0;
	
	void Start()
	{
		if(!skipAutoSetup)
		{
			Setup();
		}
	}
	
	public void SetMouseRect(Rect mouseRect)
	{
		m_MouseRect = mouseRect;
	}
	
	public void Setup()
	{
		currentValue	=	Mathf.Clamp(startValue, 0, maxValue);
		smoothValue		=	currentValue;
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0) && m_MouseRect.Contains(Input.mousePosition))
		{
			mb_IsDragging		=	true;
			mf_DragStartX		=	Input.mousePosition.x;
			mi_DragStartValue	=	currentValue;
		}
		if(mb_IsDragging)
		{
			int steps		=	(int)((mf_DragStartX - Input.mousePosition.x) / partWidth);
			currentValue	=	Mathf.Clamp(mi_DragStartValue + steps, 0, maxValue);
		}
		if(Input.GetMouseButtonUp(0))
		{
			mb_IsDragging = false;
		}
		smoothValue = Mathf.Lerp(smoothValue, currentValue, Time.deltaTime * 8f);
	}
}
