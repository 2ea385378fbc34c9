/*
 * Drives the main menu, moving the player from the hud to an environment panel, then to one of
 * three level panels. From there it loads a level scene, with the chosen level number kept in the
 * static levelnum1. On start it hides level locks according to the saved unlocker progress value.
 * Each frame it treats Escape as a quit prompt, consumes the static showlevel flag, and copies the
 * saved sound setting into the audio listener and the two sound buttons. AdsManager is asked for
 * ads at start, on quit prompts, on leaving the environment panel and before loading a level.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class menuscript : MonoBehaviour {

    public GameObject loading;
    public GameObject hud;
    public GameObject environmentpanel;
    public GameObject levelspanel1;
    public GameObject levelspanel2;
    public GameObject levelspanel3;
    /// <summary>
    /// Level number picked by levels1, levels2 or levels3; static so it survives the scene load,
    /// where switchhandler reads it to choose the countdown length.
    /// </summary>
    public static int levelnum1;
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;
    public GameObject lock11;
    public GameObject lock12;
    public GameObject lock13;
    public GameObject lock14;
    public GameObject lock15;
    public GameObject en2locker;
    public GameObject en3locker;
    public AudioSource aud1;
    public GameObject soundbtn;
    public GameObject mutebtn;

    public int unlock;
    /// <summary>
    /// When true, the next Update calls play() once, which opens the environment panel and hides
    /// the hud, and then clears it.
    /// </summary>
    public static bool showlevel;
    public GameObject levelquitpanel;
    public GameObject panelsall;
    public void link1() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.car.simulator&hl=en");
    }

    void Start() {
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.nativeaddmedium();
        AdsManager.Instance.nativeaddsmall();
        loading.SetActive(false);
        if (showlevel) {

            environmentpanel.SetActive(true);
        }
        hud.SetActive(true);
        environmentpanel.SetActive(false);
        levelspanel1.SetActive(false);
        levelspanel2.SetActive(false);
        levelspanel3.SetActive(false);
        // PlayerPrefs gives 0 for a missing key, so a fresh install keeps every lock; a stored
        // value N hides lock2 through lockN, e.g. 5 hides lock2 to lock5 plus en2locker.
        if (PlayerPrefs.GetInt("unlocker") >= 2) {
            lock2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 3) {
            lock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 4) {
            lock4.SetActive(false);
            // Reaching 4 also hides en2locker.
            en2locker.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 5) {
            lock5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 6) {
            lock6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 7) {
            lock7.SetActive(false);
            // At 7 en3locker is hidden as well.
            en3locker.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 8) {
            lock8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 9) {
            lock9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 10) {
            lock10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 11) {
            lock11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 12) {
            lock12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 13) {
            lock13.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 14) {
            lock14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlocker") >= 15) {
            lock15.SetActive(false);
        }

    }


    public void onyesquit() {
        Application.Quit();
    }
    public void onnoquit() {// this is for quit panel
        levelquitpanel.SetActive(false);
        // Restores full volume, which the Escape path in Update sets to zero.
        AudioListener.volume = 1f;
        Time.timeScale = 1f;
        panelsall.SetActive(true);


    }

    public void onquitpressnew() {
        // A Removeads value other than 0 skips the splash ad; a missing key counts as 0.
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.ShowStartappSplash();
        }
        levelquitpanel.SetActive(true);
        panelsall.SetActive(false);
    }


    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Guarding on the panel keeps repeated Escape presses from showing another splash ad
            // while the prompt is open.
            if (!levelquitpanel.activeSelf) {
                if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
                    AdsManager.Instance.ShowStartappSplash();
                }
                levelquitpanel.SetActive(true);
                panelsall.SetActive(false);
                Time.timeScale = 1f;
                AudioListener.volume = 0f;
            }
            
        }
        // Cleared after use so the environment panel opens once per request rather than every
        // frame.
        if (showlevel) {
            play();
            showlevel = false;
        }

        // Re-applied every frame from the saved setting: 1 pauses the listener and shows the mute
        // button, 0 resumes it and shows the sound button; any other value leaves the current
        // state.
        if (PlayerPrefs.GetInt("sound") == 1) {
            AudioListener.pause = true;
            mutebtn.SetActive(true);
            soundbtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("sound") == 0) {

            AudioListener.pause = false;
            soundbtn.SetActive(true);
            mutebtn.SetActive(false);
            aud1.enabled = true;
        }
    }



    public void back1()
    {
        environmentpanel.SetActive(false);
        hud.SetActive(true);
        AdsManager.Instance.ShowApplovinStartapp();
    }
    public void back2()
    {
        environmentpanel.SetActive(true);
        levelspanel1.SetActive(false);
        levelspanel2.SetActive(false);
        levelspanel3.SetActive(false);
    }

    public void play() {
        hud.SetActive(false);
        environmentpanel.SetActive(true);
    }

    public void environment1() {
        levelspanel1.SetActive(true);
        environmentpanel.SetActive(false);
    }
    public void environment2() {
        levelspanel2.SetActive(true);
        environmentpanel.SetActive(false);
    }
    public void environment3() {
        levelspanel3.SetActive(true);
        environmentpanel.SetActive(false);
    }
    /// <summary>
    /// levels1, levels2 and levels3 differ only in the scene index loaded, 2, 3 and 4; the number
    /// is stored before the load so the new scene can read it.
    /// </summary>
    public void levels1(int levelsnum) {
        AdsManager.Instance.ShowInterstitial();
        loading.SetActive(true);
        levelnum1 = levelsnum;
        Application.LoadLevel(2);
    }
    public void levels2(int levelsnum) {
        AdsManager.Instance.ShowInterstitial();
        loading.SetActive(true);
        levelnum1 = levelsnum;
        Application.LoadLevel(3);
    }
    public void levels3(int levelsnum) {
        AdsManager.Instance.ShowInterstitial();
        loading.SetActive(true);
        levelnum1 = levelsnum;
        Application.LoadLevel(4);
    }

    public void soundon() {
        // Stores 1, which Update treats as paused audio on the next frame.
        PlayerPrefs.SetInt("sound", 1);
    }

    public void soundoff() {
        PlayerPrefs.SetInt("sound", 0);
    }
}
