/*
 * Shows a loading overlay that survives scene loads. It waits a random short time, loads
 * GlobalVariables.g_sSceneToBeLoaded and draws a bar whose fill eases toward full. Once the drawn
 * percentage passes 99, it asks the matching manager to open its page by scene name, clears
 * GameManager's loading flag and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class LoadingPage : MonoBehaviour 
{
    private static LoadingPage _instance = null;
    public static LoadingPage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LoadingPage>();
            }
            return _instance;
        }
    }

    public Texture2D[] LoadingBar;
    public GUIStyle fontStyle;

    float[] waitTime = new float[]{0.25f, 0.95f, 1.3f};
	float progress;
	float endProgress;
	bool isProgressBar;
    public GameObject dLight;
	
	public int xpos = 0;
	public int ypos = 0;
	public int xpos1 = 0;
	public int ypos1 = 0;	
	int proStatus = 0;
	
    /// <summary>
    /// A second copy destroys itself; the first persists across scene loads.
    /// </summary>
    public void Awake()
    {
        if (_instance != null && _instance != this)
            Destroy(gameObject);
        else
        {
            DontDestroyOnLoad(gameObject);
            _instance = this;
        }
    }
	// Use this for initialization
	void Start ()
    {
        GameManager.Instance.isLoadingPageEnable = true;   
        proStatus = 0;
        endProgress = 1;
        // Random.Range with ints excludes 3, so the index picks one of the three wait times.
        StartCoroutine(ProgressBarHandler(Random.Range(0, 3)));
	}
    void ChangeScene()
    {
        Application.LoadLevel(GlobalVariables.g_sSceneToBeLoaded);
    }
    IEnumerator ProgressBarHandler(int rNumber)
    {
        isProgressBar = true;
        yield return new WaitForSeconds(waitTime[rNumber]);
        // Update pauses the bar from the scene load until the coroutine resumes on a later frame.
        isProgressBar = false;
        ChangeScene();
        yield return new WaitForSeconds(0);
        isProgressBar = true;
    }
	// Update is called once per frame
	void Update () 
    {
		if(!isProgressBar)
		{
			return;
		}
		// Each frame closes deltaTime * 0.8 of the remaining gap, about 1.3% at 60 fps, so the bar
		// slows near full.
		progress = Mathf.Lerp(progress, endProgress, Time.deltaTime * 0.8f);	
		if(proStatus > 99)
		{
			CloseLoadingPage();
		}

	}

	void OnGUI()
	{
        if (LoadingBar[0] == null)  return;
        ScaleController.setGUIScale();
		GUI.DrawTexture(new Rect(441,482,450,480), LoadingBar[0]);
        GUI.BeginGroup(new Rect(463,700,402 * progress ,37));
        GUI.DrawTexture(new Rect(0, 0,402, 37), LoadingBar[1]);
        GUI.EndGroup();
		// Convert.ToInt16 rounds, so progress from about 0.995 yields 100 and Update closes the
		// page.
		proStatus = System.Convert.ToInt16((progress*100f));
		GUI.Label(new Rect(625, 667, 100, 100), proStatus.ToString("0") + "%", fontStyle);
	}
    /// <summary>
    /// Names outside the four cases open no page, but the loading flag is still cleared.
    /// </summary>
    void RequestToLoad(string _level)
    {
        switch (_level)
        {
        case "GoatSelectionScene":
                GoatMenuHandler.Instance.GoatMenuScene();
            break;
        case "Village_Theme":
        case "City_Theme":
        case "Jungle_Theme":
                GameplayManager.Instance.SetToInGamePage();
        	break;
		}
		GameManager.Instance.isLoadingPageEnable  = false;
    }
	
	void CloseLoadingPage()
	{
        RequestToLoad(GlobalVariables.g_sSceneToBeLoaded);
		Destroy(gameObject);
	}
    public void DisableDirectionLight()
    {
        dLight.GetComponent<Light>().enabled = false;
    }
}
