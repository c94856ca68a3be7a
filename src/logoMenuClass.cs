using UnityEngine;

public class logoMenuClass : MonoBehaviour {
	
	private Vector3 basePosition;
	private float baseTime;

	// Use this for initialization
	void Start () {
		baseTime = 0f;
		basePosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		baseTime += 0.04f;

		// Bobs vertically within ±0.6 units of the start position; x and z stay fixed.
		transform.position = new Vector3(basePosition.x, basePosition.y + Mathf.Sin(baseTime) * 0.6f, basePosition.z);

	
	}
}
