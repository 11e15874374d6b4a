/*
 * Handles the on-screen play buttons and the retry and title buttons during a stage. Each button
 * handler writes movement, jump and state fields into the shared AKyouyuu instance and sets walk
 * or jump flags on the "bouACT_3" Animator. AJiki's Update then reads ky.sayuu and ky.jamp to move
 * the body. The Down/Up handlers do nothing while ky.isAct is false, that is, while the player is
 * knocked down. Retry spends one life and puts the player back at the start or goal point. The
 * title button tears down the carried-over objects before it loads the score scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
/// <summary>
/// クラス
/// </summary>
public class AIO : MonoBehaviour {

    private AKyouyuu ky;

    //---本体Obj---
    Animator anime;
    Animator animetest;

    GameObject ken;
    GameObject teki;
    Transform tr;
    SpriteRenderer sr;

    private SaveDatas sd;
    private RaceManager rm;


    private Text tInoti;

    private byte[] test;

    void Start () {
        
        ky = AKyouyuu.Instance;
        anime = GameObject.Find("bouACT_3").GetComponent<Animator>();
        sr = GameObject.Find("bouACT_3").GetComponent<SpriteRenderer>();
        // The UI set is kept across scene loads so the same buttons serve each stage; GameOver
        // destroys it again.
        DontDestroyOnLoad(GameObject.Find("UISetys"));
        Time.timeScale = 1;
        tInoti = GameObject.Find("Inoti").GetComponent<Text>();
        // The life count is shown after an asterisk, so 10 lives reads "*10".
        tInoti.text = "*" + ky.inoti.ToString();

    }
    //----ボタン  start--
    public void BHidariEnter()
    {
        sr.flipX = true;
        // Walking left stores a negative step: with idou at 1.3, sayuu becomes -1.3, and AJiki
        // multiplies that by speed 5 for -6.5 units per second.
        ky.sayuu = -ky.idou;
        anime.SetBool("aruku", true);

    }
    public void BHidariExit()
    {
        ky.sayuu = 0;
        anime.SetBool("aruku", false);
    }
    public void BHidariDown()
    {
        if (ky.isAct) {
            sr.flipX = true;
            // isMigi follows flipX here (true when facing left), and this value goes into the
            // position message that AKanri sends in races.
            ky.isMigi = true;
            ky.sayuu = -ky.idou;
            anime.SetBool("aruku", true);
            ky.jyoutai = ky.JYOUTAI_ARUKI;
        }
    }
    public void BHidariUp()
    {
        if (ky.isAct) {
            ky.sayuu = 0;
            anime.SetBool("aruku", false);
            ky.jyoutai = ky.JYOUTAI_TATI;
        }
    }

    public void BMigiEnter()
    {
        sr.flipX = false;
        ky.sayuu = ky.idou;
        anime.SetBool("aruku", true);

    }
    public void BMigiExit()
    {
        ky.sayuu = 0;
        anime.SetBool("aruku", false);
    }
    public void BMigiDown()
    {
        if (ky.isAct) {
            sr.flipX = false;
            ky.isMigi = false;
            ky.sayuu = ky.idou;
            anime.SetBool("aruku", true);
            ky.jyoutai = ky.JYOUTAI_ARUKI;
        }
    }
    public void BMigiUp()
    {
        if (ky.isAct) {
            ky.sayuu = 0;
            anime.SetBool("aruku", false);
            ky.jyoutai = ky.JYOUTAI_TATI;
        }
    }

    public void BJampDown()
    {
        if (ky.isAct) {
            ky.jamp = true;
            ky.jyoutai = ky.JYOUTAI_JAMP;
            anime.SetBool("tobu", true);
        }
    }
    public void BJampUp()
    {
        if (ky.isAct) {
            ky.jamp = false;
            // Releasing jump re-arms isIO, so the next press on the ground can start a new jump;
            // AJiki clears isIO when a jump begins.
            ky.isIO = true;
            anime.SetBool("tobu", false);
            if (ky.jimen) {
                ky.isIO = true;
            }
            ky.jyoutai = ky.JYOUTAI_TATI;
        }
    }
    
    public void RMtest()
    {
        // With lives left, this stands the player up, moves it to the goal point if isGouru is set
        // and otherwise to the start point, and takes one life.
        if (ky.inoti > 0) {
            ky.isAct = true;
            Coms.SetTaore(ky.jiki, -ky.jiki.localEulerAngles.z);
            if (ky.isGouru) {
                ky.jiki.position = ky.gouruPositon;
            } else {
                ky.jiki.position = ky.stratPositon;
            }
            anime.SetBool("taore", false);
            anime.SetBool("tobu", false);
            ky.jyoutai = ky.JYOUTAI_TATI;
            ky.inoti--;
            tInoti.text = "*" + ky.inoti.ToString();
        } else {
            // With no lives left, the retry only plays the koumei sound.
            AKyouyuu.Instance.so.ask.clip = AKyouyuu.Instance.so.koumei;
            AKyouyuu.Instance.so.ask.Play();
        }
    }

    //--ボタン　スタート　終了--

    public void BTitle()
    {
        // Cleanup runs before the load so that the carried-over objects do not appear in the score
        // scene "Ten".
        GameOver();
        SceneManager.LoadScene("Ten");
    }


    //----送信等　スタート--
    public void Sendtest()
    {
        
    }
    //---送信等　終了--
    public void Accsepttest()
    {
    }

    void GameOver()
    {
        // AKanri's loops are stopped first so its coroutines stop moving blocks and sending before
        // the objects they use are destroyed.
        ky.ka.LoopEnd();
        ky.ka.isLoop2 = false;
        // Races remove the other players' objects in ky.taki; single play removes the player body
        // that AJiki keeps alive across scenes.
        if (ky.game_mode != ky.MODE_HITORI) {
            for (int i = 0; i < ky.taki.Length; i++) {
                Destroy(ky.taki[i].gameObject);

            }
        } else {
            Destroy(ky.jiki.gameObject);
        }
        Destroy(GameObject.Find("Sita"));
        Destroy(GameObject.Find("UISetys"));
        Debug.Log("回収予定UISetys　KyoutuuOBJ");
        Destroy(gameObject);
    }
}
