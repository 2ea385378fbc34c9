/*
 * Runs a level's countdown and reacts to trigger zones, sharing the outcome through static flags.
 * Start picks the time limit from menuscript.levelnum1, resets every static and hides both switch
 * buttons. Update counts down, sets gameisover at zero and, when both result flags are set, clears
 * the win. OnTriggerEnter sets trackcount, shows or hides the switch buttons, and raises the win,
 * loss or moveoppo flags as tagged colliders are entered.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchhandler : MonoBehaviour {
	private float timer;
    public GameObject barrier3ani;
    public GameObject switchbtn;
    public GameObject switchbtn2;
   
    public Text timetext;
    public static bool gameiswin;
    public static bool gameisover = false;
    public static int trackcount;
    public static bool moveoppo;
    // Use this for initialization
    void Start () {

        // Levels outside 1 to 15 leave timer at 0, so the first Update ends the game; e.g. level 5
        // gives 225 seconds.
        if (menuscript.levelnum1 == 1)
        {
            timer = 75f;
        }
		else if (menuscript.levelnum1 == 2)
		{
			timer = 85f;
		}
		else if (menuscript.levelnum1 == 3)
		{
			timer = 100f;
		}
		else if (menuscript.levelnum1 == 4)
		{
			timer = 150f;
		}
		else if (menuscript.levelnum1 == 5)
		{
			timer = 225f;
		}
		else if (menuscript.levelnum1 == 6)
		{
			timer = 60f;
		}
		else if (menuscript.levelnum1 == 7)
		{
			timer = 75f;
		}
		else if (menuscript.levelnum1 == 8)
		{
			timer = 75f;
		}
		else if (menuscript.levelnum1 == 9)
		{
			timer = 150f;
		}
        if (menuscript.levelnum1 == 10)
		{
			timer = 200f;
		}
		else if (menuscript.levelnum1 == 11)
		{
			timer = 75f;
		}
		else if (menuscript.levelnum1 == 12)
		{
			timer = 75f;
		}
		else if (menuscript.levelnum1 == 13)
		{
			timer = 75f;
		}
		else if (menuscript.levelnum1 == 14)
		{
			timer = 150f;
		}
		else if (menuscript.levelnum1 == 15)
		{
			timer = 250f;
		}
        
		
		// F0 rounds to whole seconds, so 74.6 shows as 75.
		timetext.text = timer.ToString("F0");
        switchbtn.SetActive(false);
        switchbtn2.SetActive(false);
        // Statics outlive the scene, so they are reset here for each level.
        moveoppo = false;
        trackcount = 0;
        gameisover = false;
        gameiswin =  false;
    }
	
	// Update is called once per frame
	void Update () 
	{
       

        // A loss takes precedence: if both flags are set, the win is cleared.
        if (gameisover)
        {
            gameiswin = false;
        }
       
        else if (gameiswin)
        {
            gameisover = false;
        }
     timer -= Time.deltaTime;
       
		// Clamped at zero so the display never shows a negative count.
		if (timer <= 0f)
		{
            gameisover = true;
            timer = 0f;
		}
        timetext.text = timer.ToString("F0");
	
	}
    void OnTriggerEnter(Collider col)
    {
        // Each asd collider adds one and is destroyed, so it counts only once.
        if (col.gameObject.tag == "asd")
        {
            trackcount++;
            Destroy(col.gameObject);
            print("i m ");
        }
        if (col.gameObject.tag == "gameoverr")
        {
            gameisover = true;
            print("gameover");
        }

        if (col.gameObject.tag == "gamewin")
        {
            gameiswin = true;
            print("gamewin");
        }
        if(col.gameObject.tag == "movetrain")
        {
            moveoppo = true;
            print("moveing");
        }
        // Each removebarrier tag sets trackcount to a fixed value, 0 to 4, rather than
        // incrementing it, and shows both switch buttons.
        if (col.gameObject.tag == "removebarrier1")
        {
            trackcount = 0;
            switchbtn.SetActive(true);
            switchbtn2.SetActive(true);
            print("animationnnn");
        }
        if (col.gameObject.tag == "removebarrier2")
        {
            
            switchbtn.SetActive(true);
            switchbtn2.SetActive(true);
            trackcount = 1;
        }
        if (col.gameObject.tag == "removebarrier3")
        {
            
            switchbtn.SetActive(true);
            switchbtn2.SetActive(true);
            trackcount = 2;
        }
        if (col.gameObject.tag == "removebarrier4")
        {
            
            switchbtn.SetActive(true);
            switchbtn2.SetActive(true);
            trackcount = 3;
            print("ho ja ab");
        }
        if (col.gameObject.tag == "removebarrier5")
        {
            
            switchbtn.SetActive(true);
            switchbtn2.SetActive(true);
            trackcount = 4;
            print("ho ja ab");
        }
        if (col.gameObject.tag == "switchoff")
        {
            switchbtn.SetActive(false);
            switchbtn2.SetActive(false);
        }
    }
}
