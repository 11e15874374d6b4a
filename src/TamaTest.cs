/*
 * Once any 2D trigger touches this object, calls Coms.SetXYPlus on the "Tama" transform every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamaTest : MonoBehaviour
{
	private Transform tr;
	private Vector2 idou;
	bool isTama=false;
	private float sokudo = 0.01f;
	void Start()
	{
		tr = GameObject.Find("Tama").transform;
	}
	void Update()
	{
		if (isTama) {
			Coms.SetXYPlus (tr, sokudo, 0f);
		}
	}
	void OnTriggerEnter2D(Collider2D collider){
		// Never reset, so one contact keeps it moving.
		isTama = true;
		Debug.Log ("OnTriggerEnter");

	}
}
