using UnityEngine;
public class Atama : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D( Collider2D collider )
    {
        // Clears isIO, which AJiki requires to be true before a grounded jump.
        AKyouyuu.Instance.isIO = false;
        AKyouyuu.Instance.so.asj.clip = AKyouyuu.Instance.so.koin;
        AKyouyuu.Instance.so.asj.Play();
        Debug.Log("Atama");
    }

}
