/*
 * Handles the main menu buttons. Play, stats and options each save and then change scene. Quit
 * needs two presses. All presses in the first 0.3 seconds after the menu starts are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuSelection : MonoBehaviour {

	public Sprite play;
	public Sprite stats;
	public Sprite quit;
	public Sprite none;
	public SpriteRenderer MenuSelection;
	public int selection;
	/// <summary>
	/// Seconds since Start. check_unlock also reads this to delay hiding the popup.
	/// </summary>
	public float timepassed;
	public GameObject playtext;
	public GameObject statstext;
	public GameObject quittext;
	private Touch[] alltouch;

	void Start () {
		MenuSelection = GetComponent<SpriteRenderer>();
		timepassed = 0f;
	}

	void Update () {
		timepassed += Time.deltaTime;
		if (selection == 0)
		{
			playtext.SetActive(false);
			statstext.SetActive(false);
			quittext.SetActive(false);
		}
	}

	public void buttonPlay()
	{
		// The 0.3 s guard keeps the tap that opened the menu from counting as a choice.
		if (timepassed >= 0.3f)
		{
			quittext.SetActive(false);
			GlobalVariables.variables.Save();
			GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(3);
			selection = 1;
		}
	}

	public void buttonStats()
	{
		if (timepassed >= 0.3f)
		{
			quittext.SetActive(false);
			GlobalVariables.variables.Save();
			GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(2);
			selection = 2;
		}
	}

	public void buttonOptions()
	{
		if (timepassed >= 0.3f)
		{
			quittext.SetActive(false);
			GlobalVariables.variables.Save();
			GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(4);
			selection = 2;
		}
	}

	public void buttonQuit()
	{
		if (timepassed >= 0.3f)
		{
			// The first press only sets selection to 3 and shows the quit prompt. A second press
			// while it is still 3 saves and exits.
			if (selection == 3)
			{
				GlobalVariables.variables.Save();
				Application.Quit(); 
			}
			else
			{
				selection = 3;
				quittext.SetActive(true);
				statstext.SetActive(false);
				playtext.SetActive(false);
			}
		}
	}
}
