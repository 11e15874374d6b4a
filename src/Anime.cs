/*
 * Finds the "bouACT_3" Animator on start and keeps it for Update0, which sets its walk and jump
 * flags.
 */
using UnityEngine;

/// <summary>
/// クラス
/// </summary>
public class Anime : MonoBehaviour {

    private Animator anime;
    void Start()
    {
        anime = GameObject.Find("bouACT_3").GetComponent<Animator>();
    }
    void Update0()
    {
        anime.SetBool( "aruku", true );
        anime.SetBool( "jamp", true );
        
    }
}
