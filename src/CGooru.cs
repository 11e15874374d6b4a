/*
 * The goal: the first touch while isGouru is unset stops the block movement, marks the goal, plays
 * its sound and adds to the score.
 */
using System;
using UnityEngine;

/// <summary>
/// クラス
/// </summary>
public class CGooru : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (!AKyouyuu.Instance.isGouru) {
            AKyouyuu.Instance.ka.isLoop = false;


            AKyouyuu.Instance.isGouru = true;
            AKyouyuu.Instance.so.ask.clip = AKyouyuu.Instance.so.goal;
            AKyouyuu.Instance.so.ask.Play();

            if (AKyouyuu.Instance.game_mode != AKyouyuu.Instance.MODE_HITORI) {
                RaceManager.SendMsTrue(System.BitConverter.GetBytes('G'));
                for (int i = 0; i < AKyouyuu.Instance.taki.Length; i++) {
                    // In races, each other player's x position is squared into the score: x 4 adds
                    // 16.
                    AKyouyuu.Instance.sukoa += (int) (AKyouyuu.Instance.taki[i].position.x * AKyouyuu.Instance.taki[i].position.x);
                }
            }
            // The player's own x adds 10 per unit, so x 12.5 adds 125.
            AKyouyuu.Instance.sukoa+= (int)(AKyouyuu.Instance.jiki.position.x * 10f);
        }
    }//タッチ時　メスト
}//クラス
