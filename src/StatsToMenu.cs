/*
 * Returns from the stats screen to the menu on a touch, saving GlobalVariables first.
 */
using UnityEngine;

public class StatsToMenu : MonoBehaviour
{
    public float timepassed;
    

	// Use this for initialization
	void Start ()
    {
        timepassed = 0;
	}
	
    // Update is called once per frame
    void Update ()
    {
        timepassed += Time.deltaTime;
        for (int i = 0; i < Input.touchCount; i++)
        {
            // Touches in the first 0.3 seconds are ignored, and ChangeScene ignores repeat
            // requests.
            if (timepassed >= 0.3f)
            {
                GlobalVariables.variables.Save();
                GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(1);
            }
        }
    }
}
