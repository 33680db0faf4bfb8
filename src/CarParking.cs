/*
 * Entering a Parking-tagged trigger hides that trigger, fades the scene and, one second later,
 * activates every Rivals object.
 */
using UnityEngine;

public class CarParking : MonoBehaviour {

	public GameObject []Rivals;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Parking")
		{
			other.gameObject.SetActive(false);
			print("Fade the scene and turn on the Rivals");
			SceneFader.instance.StartCoroutine("FadeIn");
			// TurnOnRivals is invoked by name, so renaming it silently breaks this call.
			Invoke("TurnOnRivals",1);
		}

	}


	void TurnOnRivals()
	{
		for(int i=0;i<Rivals.Length;i++)
			Rivals[i].SetActive(true);
	}


}
