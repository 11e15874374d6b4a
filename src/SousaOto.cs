/*
 * Adds two AudioSource components to the given behaviour's object and loads six named clips from
 * Resources for callers to play.
 */
using UnityEngine;

/// <summary>
/// SE　ask と asj の二つで鳴らす
/// </summary>
public class SousaOto {
    public AudioSource ask, asj;
    public AudioClip koumei, koin, goal, jump, sasaru, rakka;

    /// <summary>
    /// Each construction adds two more sources to that object.
    /// </summary>
    public SousaOto( MonoBehaviour mb ) {
        ask = mb.gameObject.AddComponent<AudioSource>();
        asj = mb.gameObject.AddComponent<AudioSource>();
        koumei = Resources.Load<AudioClip>( "koumei" );
        koin = Resources.Load<AudioClip>( "koin" );
        goal = Resources.Load<AudioClip>( "goal" );
        jump = Resources.Load<AudioClip>( "jump" );
        sasaru = Resources.Load<AudioClip>( "sasaru" );
        rakka = Resources.Load<AudioClip>( "rakka" );
    }
}
