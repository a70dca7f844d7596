using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Enables the assigned AudioSource on start; play is empty.
/// </summary>
public class AudioPlayer: MonoBehaviour {

	public AudioSource mp3;

	// Use this for initialization
	void Start () {
		mp3.enabled = true;
	}

	// Update is called once per frame
	void Update () {

	}

	void play(){
	}
}
