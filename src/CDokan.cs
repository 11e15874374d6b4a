/*
 * A pipe: anything entering its trigger is moved to 2 units below its "DokanDeguti" child, and the
 * main camera background turns black.
 */
using UnityEngine;

public class CDokan : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D collider)
    {

        Transform deguti = transform.FindChild("DokanDeguti");
        Coms.SetXY(collider.transform,deguti.position.x,deguti.position.y - 2f);
        
        GameObject main = GameObject.Find("Main Camera");
        Camera cam = main.GetComponent<Camera>();
        cam.backgroundColor = new Color(0f, 0f, 0f);
    }
}
