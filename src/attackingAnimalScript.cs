/*
 * Moves one enemy animal toward the GOAT-tagged object and drains a GUI health bar while they
 * touch. Within DistanceToFind it turns, runs, and attacks once close; otherwise it idles. Reach
 * and damage per second depend on this object's name, Lion or Rhino, with 0 for any other. At zero
 * bar width the game ends and the script disables itself.
 */
using UnityEngine;

public class attackingAnimalScript : MonoBehaviour 
{	
	public GameObject Animal1;
	public float Animal1Speed;
	public GameObject Goat;
	float DistanceBt;
	public int DistanceToFind;
	public GameObject healthBar;
	private float xScale;
	
	void Start () 
	{
		Goat = GameObject.FindWithTag("GOAT");
		if (gameObject.GetComponent<AudioSource>() != null)
			gameObject.audio.loop = true; 
	}
	
	void Update () 
	{	
		if (FindDist() <= DistanceToFind) 
		{			
			LookingToGoat();
			// Clawing starts half a unit outside the stop reach; a Lion, reach 1.5, attacks below
			// 2.0 while still closing to 1.5.
			if (DistanceBt < animalType(transform.name) + 0.5f)
				Animal1.animation.CrossFade ("clawsAttackCombo");
			else
				Animal1.animation.CrossFade ("RunNew");
		} 
		else
		{	
			Animal1.animation.CrossFade ("idle");	
		}		
	}
	
	float FindDist()
	{
		// Caches the distance in DistanceBt, which LookingToGoat and Update then read, so this
		// must run first each frame.
		DistanceBt = Vector3.Distance (Animal1.transform.position, Goat.transform.position);
		return DistanceBt;
	}
		
	void LookingToGoat()
	{		
		Animal1.transform.LookAt(Goat.transform);
		if(DistanceBt > animalType(transform.name))
		{
			Animal1.transform.Translate(Vector3.forward * Time.deltaTime * Animal1Speed);
		}
	}

	float animalType(string animalName)
	{
		switch (animalName) 
		{
		case "Lion" : 
			return 1.5f;

		case "Rhino" :
			return 2.7f;
		}
		return 0;
	}

	float animalPower(string animalName)
	{
		switch (animalName) 
		{
		case "Lion" : 
			return 40f;

		case "Rhino" :
			return 50f;
		}
		return 0;
	}
	
	void OnCollisionStay(Collision other)
	{	
		try {if (healthBar == null) healthBar = GameObject.Find("Healthbar").gameObject;}
		catch(System.ArgumentNullException)  {}

		if ( other.gameObject.tag == "GOAT")
		{
			if (healthBar.gameObject.guiTexture.pixelInset.width > 0)
			{
				xScale = healthBar.gameObject.guiTexture.pixelInset.width;
				// Width drops by damage times frame time; a Rhino at 50 per second takes about
				// 0.83 pixels per 1/60 second frame.
				healthBar.gameObject.guiTexture.pixelInset = new Rect(0, 0, xScale -= Time.deltaTime*animalPower(transform.name), healthBar.gameObject.guiTexture.pixelInset.height);
				CharacterController.mb_EnemyHit = true;
				GameObject.Find ("Horse_new animation").animation.CrossFade("ButtingHead");
			}
			else
			{
				Animal1.animation.CrossFade ("idle");
				GameplayManager.Instance.mGameState = eGAME_STATE.GameOverState;
				GameplayManager.Instance.OnTimeUp();
				GameObject.Find ("Horse_new animation").animation.CrossFade("Horse2Die");
				this.GetComponent<attackingAnimalScript>().enabled = false;
			}	

			if (gameObject.GetComponent<AudioSource>() != null)
				gameObject.audio.loop = false;
		}
	}

	void OnCollisionExit()
	{
		CharacterController.mb_EnemyHit = false;
	}
}
