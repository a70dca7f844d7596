/*
 * Shows the saved play statistics on this object's Text, rebuilding the whole string every frame
 * from GlobalVariables so changes appear immediately.
 */
using UnityEngine;
using UnityEngine.UI;
public class GamesPlayed : MonoBehaviour {

    Text instruction;
    
    // Use this for initialization
    void Start () {
        instruction = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        // Tabs align the labels; time played is truncated to whole seconds and then split, so
        // 125.7 becomes 125, shown as 2min 5 sec.
        instruction.text = "Max time for a duel \t: " + ((int)GlobalVariables.MaxTimeForaDuel).ToString() + " sec"
            + "\nGame Changer Unloacked\t: " + GlobalVariables.TotalGameChangerUnloacked.ToString() + " / " + 17
            + "\ntotal of tap \t\t\t: " + GlobalVariables.TotalTap.ToString()
            + "\nTime played \t\t\t: " + ((int)GlobalVariables.TimePlayed/60).ToString() + "min " + ((int)GlobalVariables.TimePlayed % 60).ToString() + " sec"
            + "\nGames played \t\t\t: " + GlobalVariables.GamesPlayed.ToString()
            + "\nP1 wins\t\t\t\t\t: " + GlobalVariables.P1Win.ToString()
            + "\nP2 wins \t\t\t\t: " + GlobalVariables.P2Win.ToString();
    }
}
