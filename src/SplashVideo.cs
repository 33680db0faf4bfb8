using UnityEngine;

public class SplashVideo : MonoBehaviour { 
    public SceneFader scene;
	// Use this for initialization
	void Start () {
		// MainMenu appears about 4.5 s in: the 3.5 s delay plus the fade-out, which lasts until t
		// reaches 1.
		Invoke("CallNextLevel", 3.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void CallNextLevel()
	{
        scene.FadeTo("MainMenu");
	
	}
}
