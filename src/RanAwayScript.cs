/*
 * Makes a character flee once any companion's Animator reports "Die". It sets its own "Run" bool
 * and enables its splineMove path follower. While its own "Die" is set, it stops the mover every
 * frame.
 */
using UnityEngine;

public class RanAwayScript : MonoBehaviour {
	public Animator[] CompanionAnim;
    Animator myAnim;
    bool run;
	// Use this for initialization
	void Start () {
        myAnim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        CheckStatus();
            if(myAnim.GetBool("Die"))
        {
            GetComponent<SWS.splineMove>().Stop();
        }
	}
    void CheckStatus()
    {
        for (int i = 0; i < CompanionAnim.Length ; i ++)
        {
            if(CompanionAnim[i].GetBool("Die") && !run)
            {
                // The run flag starts the flight only once, even if several companions die.
                run = true;
                RunNowMethod();
                
            }
        }
    }
    void RunNowMethod()
    {
        myAnim.SetBool("Run", true);
        GetComponent<SWS.splineMove>().enabled = true;
    }
    void OnTriggerEnter(Collider other)
    {
        
        // Reaching a trigger tagged "Lost" fails the level through GamePlay.
        if(other.tag == "Lost")
        {
            GamePlay.instance.LevelFailMethod();
            print("Level Fail");
        }
    }

}
