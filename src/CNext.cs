/*
 * The exit after the goal: touching it while isGouru is set moves to the next stage. After the
 * last stage, MEN, which is 8 at start, it cleans up and shows the score scene "Ten".
 */
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// クラス
/// </summary>
public class CNext : MonoBehaviour {

    /// <summary>
    /// This is the same cleanup as AIO's GameOver. The loops stop first, then the other players or
    /// the own body, "Sita", "UISetys" and this object are destroyed.
    /// </summary>
    private void GameOver()
    {
       
        AKyouyuu.Instance.ka.LoopEnd();
        AKyouyuu.Instance.ka.isLoop2 = false;
        if (AKyouyuu.Instance.game_mode != AKyouyuu.Instance.MODE_HITORI) {
            for(int i = 0; i < AKyouyuu.Instance.taki.Length; i++) {
                Destroy(AKyouyuu.Instance.taki[i].gameObject);
                
            }
        } else {
            Destroy( AKyouyuu.Instance.jiki.gameObject );
        }
        Destroy( GameObject.Find( "Sita" ) );
        Destroy( GameObject.Find("UISetys"));
        Destroy( gameObject );
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (AKyouyuu.Instance.isGouru) {
            AKyouyuu.Instance.men++;
            if (AKyouyuu.Instance.game_mode != AKyouyuu.Instance.MODE_HITORI) {
                RaceManager.SendMsTrue(Hen.GetNextByte('N',AKyouyuu.Instance.men));
            }
            AKyouyuu.Instance.sayuu = 0f;
            AKyouyuu.Instance.ka.isLoop = false;
            AKyouyuu.Instance.isGouru = false;
            // men is raised before this test, so with MEN 8 stage "Men8" still loads, and only
            // leaving stage 8 (men 9) ends the game.
            if (AKyouyuu.Instance.men > AKyouyuu.Instance.MEN) {
                GameOver();
                SceneManager.LoadScene( "Ten" );
            } else {
                SceneManager.LoadScene( "Men" + AKyouyuu.Instance.men.ToString() );
            }
        }
    }//タッチ時　メスト
}//クラス
