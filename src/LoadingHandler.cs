/*
 * Spawns a copy of the LoadingPage prefab on wake, named LoadingPage.
 */
using UnityEngine;


public class LoadingHandler : MonoBehaviour 
{
	public GameObject LoadingPage;
	
	void Awake()
	{
		GameObject g = Instantiate(LoadingPage) as GameObject;
		g.name = "LoadingPage";
	}
}
