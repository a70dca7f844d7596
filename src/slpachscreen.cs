/*
 * Picks one of two splash sprites at random when the object starts.
 */
using UnityEngine;

public class slpachscreen : MonoBehaviour
{

    public SpriteRenderer SplashScreen;
    public Sprite SplashScreenJ1;
    public Sprite SplashScreenJ2;

    // Use this for initialization
    void Start()
    {
        SplashScreen = GetComponent<SpriteRenderer>();

        // Even odds; only the first sprite turns the Animator on, and the second keeps its current
        // enabled state.
        if (Random.value <= 0.5f)
        {
            SplashScreen.sprite = SplashScreenJ1;
            GetComponent<Animator>().enabled = true;
        }
        else
        {
            SplashScreen.sprite = SplashScreenJ2;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
