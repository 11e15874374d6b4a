/*
 * Manages the gimmick blocks of one stage and the periodic network sends. Start finds the objects
 * tagged "Hou" and orders them by full hierarchy path. It keeps each one's "Tama" child and
 * "Senser" CGimikku and numbers them by that order, listing type 'I' blocks apart. Update moves
 * each type 'I' block by its current step. StratObjKanri starts two coroutines on the given
 * component: one resets blocks whose countdown has run out, and the other sends the player's
 * position in races. LoopEnd stops both loops.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// クラス
/// </summary>
public class AKanri {
    AKyouyuu ky;

    public Transform[] tama;
    public CGimikku[] cg;
    private int icount;
    int[] iban;
    public bool isLoop = false;
    private DateTime old;

    public bool isLoop2 = false;


	// Use this for initialization
	public void Start () {
        ky = AKyouyuu.Instance;
        GameObject[] gameObjects;
        
        // Sorting gives every device the same order, so each block gets the same index, which
        // CGimikku puts in its messages as ban.
        gameObjects= ObjSort( GameObject.FindGameObjectsWithTag("Hou"));
        tama = new Transform[gameObjects.Length];
        cg = new CGimikku[gameObjects.Length];
        icount = 0;
        // This holds the indexes of up to 256 type 'I' blocks; iban then keeps only the count
        // found.
        int[] numiban = new int[256];//If文でifの数数えて送るくそめんどい
        for (int i = 0; i < gameObjects.Length; i++) {
            tama[i] = gameObjects[i].transform.FindChild("Tama").transform;
            cg[i] = gameObjects[i].transform.FindChild("Senser").GetComponent<CGimikku>();
            cg[i].ban = i;
            if (cg[i].type == 'I' ) {
                numiban[icount] = i;
                icount++;
            }
        }
        // iban is one slot longer than needed; only the first icount entries are read.
        iban = new int[icount+1];
        for (int i = 0; i < icount; i++) {
            
            iban[i] = numiban[i];
        }
    }
	public void Update () {
        if (isLoop) {

            for (int i = 0; i < icount; i++) {
                // Called once per frame from AJiki, this moves each type 'I' block by its xact,
                // yact step. CGimikku sets the step on touch and ObjReset sets it back to 0.
                Coms.SetXYPlus( tama[iban[i]],cg[iban[i]].xact,cg[iban[i]].yact);
            }
        }
    }


    /// <summary>
    /// オブジェクト作るときは最後にここで死亡管理他スタートさせる
    /// </summary>
    /// <param name="mb"></param>
    public void StratObjKanri(MonoBehaviour mb) {
        isLoop = true;
        isLoop2 = true;
        // Two timers: a 1 s gimmick reset check and a 0.1 s position send. Those of an earlier
        // start stop, so one pair counts the gimmicks down and sends.
        mb.StopAllCoroutines();
        mb.StartCoroutine(TimerByou(1f));
        mb.StartCoroutine(TimerMiri(0.1f));
    }
    /// <summary>
    /// 指定秒ごとに呼ばれるタイマー　リセット
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    private IEnumerator TimerByou( float time ) {
        // old marks the last reset. At a check where more than 900 ms have passed, the blocks are
        // reset and the mark moves, so with 1 s waits a reset runs about every second.
        old = DateTime.Now;
        while (isLoop) {
            yield return new WaitForSeconds( time );
            if (isLoop) {
                if (900 < KeikaMiri( old )) {
                    ObjReset();
                    old = DateTime.Now;
                }
            }
        }
    }
    /// <summary>
    /// ほかのコードからも呼べるように
    /// </summary>
    /// <param name="olde"></param>
    /// <returns></returns>
    public int KeikaMiri( DateTime olde ) {
        // Milliseconds since olde, cut to int: 1.5 s gives 1500.
        return (int) ( DateTime.Now - olde ).TotalMilliseconds;
    }

    /// <summary>
    /// 表示更新　リセット
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    private IEnumerator TimerMiri( float time ) {
        while (isLoop2) {
            yield return new WaitForSeconds( time );
            if (isLoop2) {             
                // Only races send; in single play the timer keeps running but sends nothing.
                if (ky.game_mode != ky.MODE_HITORI) {
                    RaceManager.SendMs(Hen.GetJikiByte( ky.jiki,ky.myNo,ky.jyoutai,ky.isMigi));
                }
            }
        }
    }

    /// <summary>
    /// オブジェクトの稼働を一時的に停止させるはーとはアトですーチェックのはじっこn1
    /// </summary>
    public void LoopEnd() {
        // The coroutines end at their next wake-up, when they see the cleared flag, not at once.
        isLoop = false;
        isLoop2 = false;
        
    }
        
    
    /// <summary>
    /// 上で決めた時間になると定期的に呼ばれブロックが決められた位置に帰ネ。仕様により使用中のブロックは動かせないらしいので、目で見て分からん範囲と時間で動かしてます
    /// </summary>
    private void ObjReset() {
        for (int i = 0; i < cg.Length; i++) {
            // Every tick counts each block down by one. A block touched with Jikan 2 goes 2, 1, 0,
            // and at the third tick it returns to its base point, loses its step and can be
            // touched again. Untouched blocks start at -1 and keep falling, so they never reach 0.
            if (cg[i].counter == 0) {
                Coms.SetXY( tama[i],cg[i].xs,cg[i].ys );
                cg[i].xact = 0;
                cg[i].yact = 0;
                cg[i].isAct = false;
            }
            cg[i].counter--;
        }
    }


    /// <summary>
    /// チェックを入れたオブジェクトをアルファベット順に
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public GameObject[] ObjSort(GameObject[] go) {
        // Each object is keyed by its full path; the keys are sorted and each object is placed at
        // the slot of its key.
        string[] namae = new string[go.Length];
        for (int i = 0; i < go.Length; i++) {
            namae[i]=GetParentsName(go[i].transform);
        }
        // Ordinal order is the same on every device, whatever its locale.
        System.Array.Sort(namae,StringComparer.Ordinal);
        GameObject[] sasi = new GameObject[go.Length];
        for (int i = 0; i < go.Length; i++) {
            string sasi2 = GetParentsName(go[i].transform);
            for (int j = 0; j < go.Length; j++) {
                
                // Only the first matching slot is filled, and setting j to the length ends the
                // search. Two objects with the same path would both go to one slot and leave
                // another null.
                if (sasi2.Equals( namae[j] )) {
                    sasi[j] = go[i];
                    j = go.Length;
                }
            }
        }
        return sasi;
    }

    public string GetParentsName(Transform self) {
        string child = self.gameObject.name;
        //self.parent==親
        for (Transform t = self.parent; t != null; t = t.parent) {
            // The path is built root-first: "Block" under "Stage" gives "Stage_Block".
            child = t.name + "_" + child;
        }
        return child;
    }
}//クラス　エンド
