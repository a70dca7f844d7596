/*
 * Leaves the splash screen for the menu on a click within 1.5 seconds, or automatically at 3
 * seconds.
 */
using UnityEngine;

public class getSplashCamera : MonoBehaviour
{
    public Camera cam;
    public float timepassed;
    
	// Use this for initialization
	void Start ()
    {
        timepassed = 0;
	}

    // Update is called once per frame
    void Update ()
    {
        // Time.fixedTime counts from game start, not from this scene's load.
        timepassed = Time.fixedTime;

        if (Input.GetMouseButtonDown(0) && timepassed <= 1.5f)
        {
            GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(1);
        }

        if (timepassed >= 3)
        {
            GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(1);
        }
    } 
}
