/*
 * Runs the level select screen. On start it restores normal time, keeps the screen awake and
 * enables only the buttons up to the saved "Level" progress. A level button stores its number
 * under "CurrentLevel", shows the loading screen and loads "GamePlay" asynchronously, filling the
 * Loading image with progress every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
    public List<Button> TotalLevels = new List<Button>();
    
    AsyncOperation async;  
    public GameObject loadingScreen;
    public Image Loading;


    void Start (){
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        if(TotalLevels.Count > 0)  {
            foreach(Button btn in TotalLevels) btn.interactable = false;
            // The bound is inclusive, so an unset "Level" (0) unlocks only the first button and a
            // stored 2 unlocks buttons 0, 1 and 2.
            for(int i = 0; i <= PlayerPrefs.GetInt ("Level"); i++)
                TotalLevels[i].interactable = true;
        }
    }

    public void LevelBtn(int LevelNumber){
        if(loadingScreen) loadingScreen.gameObject.SetActive(true);
        PlayerPrefs.SetInt("CurrentLevel",LevelNumber);
        StartCoroutine (loadScene());

    }

    IEnumerator loadScene() {
        async = SceneManager.LoadSceneAsync("GamePlay");
        while(!async.isDone){
            Loading.fillAmount = async.progress;
            Debug.Log("progress "+async.progress);
            yield return null;
        }
        Debug.Log("== now done =="+async.progress);
    }



    public void BackBtn(){
        // Goes back to the previous scene by build index.
        Application.LoadLevel(Application.loadedLevel - 1);
	}
	
}
