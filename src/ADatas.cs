using UnityEngine;

/// <summary>
/// Unity still calls these empty callbacks; Update runs every frame.
/// </summary>
public class ADatas : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
