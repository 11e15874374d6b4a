/*
 * Keeps one copy of its object alive across scene loads. The first Awake marks the object with
 * DontDestroyOnLoad and sets a static flag, and any later copy destroys itself. Instance finds the
 * object on first use and caches it; the other members only log.
 */
using UnityEngine;

public class AStaticeObj : MonoBehaviour {
    private static bool created = false;
    // Use this for initialization
    void Start () {
        Debug.Log("St");
    }
    private static AStaticeObj instance = null;
    /// <summary>Awake関数より早く動くので（ほんへあるのに０があるの楽しいな）
    /// シングルトンっていうらしいよ（知らずに書いて無）
    /// </summary>
    public static AStaticeObj Instance {
        get {
            if (null == instance) {

                /**
                 * unity に属しているオブジェクトの検索.
                 */
                instance = (AStaticeObj)FindObjectOfType( typeof( AStaticeObj ) );
                if (null == instance) {
                    Debug.Log( " Kyouyuu Instance Error " );
                }
            }
            return instance;
        }
    }
    void Awake()
    {
        Debug.Log( "Ak" );
        // created is static, so it stays set across scene loads even after the first copy is gone.
        if (!created) {

            DontDestroyOnLoad( this.gameObject);
            created = true;
        } else {
            Destroy( this.gameObject );
        }
    }
    void OnLevelWasLoaded(int level)
    {

     print("NewScene!");
    }

}
