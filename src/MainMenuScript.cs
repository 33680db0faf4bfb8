/*
 * Runs the main menu. Start restores normal time, turns the sound and music flags on, initializes
 * ads through AdManager and seeds starting coins. Escape quits the app. The buttons play a tap
 * sound, then load the next scene, open settings, close a given dialog or open store pages. The
 * two toggles swap paired on and off indicator objects, set the matching AudioSource volume to 0
 * or 1, and save the flag to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

    public GameObject LoadingImage;
    public GameObject soundon, soundoff, bgMusicon, BgMusicOff;
    public AudioSource BGMusic,buttontap;

    public GameObject SettingsPannel;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        // Both flags go back to 1 on every start, whatever the toggles saved before.
        PlayerPrefs.SetInt("Sounds",1);
        PlayerPrefs.SetInt("Music",1);
        AdManager.instence.InitialAds();
        // GetInt returns 0 for a missing key, so a first run gets 50 coins, and so does a player
        // whose balance is exactly 0.
        if(PlayerPrefs.GetInt("Coins")==0)
        {
            PlayerPrefs.SetInt("Coins",50);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetKey(KeyCode.Escape)))
        {
            Application.Quit();
        }
    }
    public void PlayButtonMethod()
    {
        buttontap.Play();
        if (LoadingImage)
            LoadingImage.SetActive(true);
        // Loads the next scene by build index.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void SettingPannelMethod()
    {
        buttontap.Play();
        SettingsPannel.SetActive(true);
    }

    public void SoundsButton()
    {
        // Which branch runs depends on whether the off indicator is showing, not on the saved
        // flag.
        if (!soundoff.activeSelf)
        {
            buttontap.Play();

            soundoff.SetActive(true);

            soundon.SetActive(false);

            buttontap.volume = 0.0f;
            PlayerPrefs.SetInt("Sounds", 0);
        }
        else
        {
            buttontap.Play();

            soundoff.SetActive(false);

            soundon.SetActive(true);


            buttontap.volume = 1.0f;
            PlayerPrefs.SetInt("Sounds", 1);
        }
    }
    public void BGMusicmethod()
    {
        // Follows the same indicator-driven toggle pattern as SoundsButton, but for the background
        // music.
        if (!BgMusicOff.activeSelf)
        {
            buttontap.Play();

            BgMusicOff.SetActive(true);

            bgMusicon.SetActive(false);

            BGMusic.volume=0.0f;
            PlayerPrefs.SetInt("Music", 0);
        }
        else
        {
            buttontap.Play();
            BgMusicOff.SetActive(false);
            bgMusicon.SetActive(true);
            BGMusic.volume = 1.0f;
            PlayerPrefs.SetInt("Music", 1);
        }
    }
    /// <summary>
    /// The button passes in the dialog to hide, so one method serves any dialog.
    /// </summary>
    public void CloseDailogue(GameObject gm)
    {
        buttontap.Play();
        gm.SetActive(false);
    }
    public void RateUS()
    {
        buttontap.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.bluefin.Sniper.Terror.Shooter");
    }
    public void MoreGames()
    {
        buttontap.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Bluefin+Interactive");
    }
}
