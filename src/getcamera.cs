using UnityEngine;

/// <summary>
/// Zooms the camera in as the bar leaves the centre and resets it at either end.
/// </summary>
public class getcamera : MonoBehaviour {

	public Camera cam;
	public move movestats;
	public float movestatsdiv;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// pos.x divided by 10 and made non-positive, so the size is 104 minus a twentieth of the
		// distance; at pos.x 100 it is 99.
		movestatsdiv = movestats.pos.x / 10f;
		if (movestatsdiv > 0) {
			movestatsdiv = -movestatsdiv;
		}
		cam.orthographicSize = 104 + movestatsdiv/2;
		// Exact float comparison: only a bar at exactly 156 or -156 restores the full view.
		if (movestats.pos.x == 156 || movestats.pos.x == -156) {
			cam.orthographicSize = 104;

		}
	}
}
