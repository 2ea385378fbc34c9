using UnityEngine;

public class oppotrain : MonoBehaviour {
    public GameObject slidemove;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Entering a "moveani" trigger enables the slidemove Animator, which starts its animation.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "moveani")
        {
            slidemove.GetComponent<Animator>().enabled = true;
            print("hiiiiiiiiiiiiiiiiii");
        }

    }
}
