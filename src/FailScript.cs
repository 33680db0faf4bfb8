/*
 * Entering a Fail-tagged trigger fails the level through the shared GamePlay instance.
 */
using UnityEngine;

public class FailScript : MonoBehaviour {


	void OnTriggerEnter(Collider other) {

		if(other.tag  == "Fail")
		{

			print("Level Fail");
			GamePlay.instance.LevelFailMethod();

		}


	}
}
