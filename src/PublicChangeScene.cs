/*
 * Runs scene transitions: ChangeScene starts the fade on blackscreen and records the target,
 * Update waits 0.35 seconds, then ChangeNow loads the scene mapped to that index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PublicChangeScene : MonoBehaviour {

    public float timeline;
	public int scene;
	public bool ending;

	// Use this for initialization
	void Start () {

        timeline = 0;
		ending = false;
	}

	// Update is called once per frame
	void Update ()
    {
		if (ending)
        {
            timeline += Time.deltaTime;
            if (timeline >= 0.35f)
            {
                ChangeNow(scene);
            }
        }
	}

    public void ChangeScene(int SceneChoice)
    {
		// The animator's ending flag stops a second request from restarting the fade or replacing
		// the target scene.
		if (!GameObject.Find ("blackscreen").GetComponent<Animator> ().GetBool ("ending")) {
			GameObject.Find ("blackscreen").GetComponent<Animator> ().SetBool ("ending", true);
			ending = true;
			scene = SceneChoice;
		}
    }

	public void ChangeNow(int scene)
	{
		// Indices outside 0 to 4 load nothing.
		switch (scene)
		{
		case 0:
			SceneManager.LoadScene ("splashscreenchose");
			break;

		case 1:
			SceneManager.LoadScene("menu");
			break;

		case 2:
			SceneManager.LoadScene("stats");
			break;

		case 3:
			SceneManager.LoadScene("jeux");
			break;

		case 4:
			SceneManager.LoadScene ("options");
			break;
		}
	}
}
