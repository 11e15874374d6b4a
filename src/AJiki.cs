/*
 * Moves the player body with a Rigidbody2D and reacts to what it hits. Start wires the player into
 * the shared AKyouyuu state, creates a fresh AKanri and starts its timers, then places the body at
 * the stage start point. While ky.isAct holds, Update checks each frame for ground under two foot
 * points and turns the left/right and jump inputs set by AIO into a velocity; it then advances
 * AKanri. Collisions with tagged objects bounce, revive or knock the player down. Because the body
 * survives scene loads, OnLevelWasLoaded re-reads the new stage's points and restarts AKanri.
 */
using System;
using UnityEngine;

public class AJiki : MonoBehaviour {
    private const string LayerName = "Block";
    private Rigidbody2D rb; //Rigidbody 2D  コンポーネント
    public float speed = 5.0f;
    public float JAMP_SPEED = 20f;
    /// <summary>
    /// While jump is held, this is added to the rising speed each second: from 20 the speed drops
    /// by 30 per second and reaches 0 after about 0.67 s.
    /// </summary>
    public float JAMP_JIZOKU = -30;
    Vector2 idou = new Vector2();
    private int mask;
    private Transform asi;
    private Transform taki;
    private Transform asi2;
    private AKyouyuu ky;
    private bool isStart = false;
    Animator anime;
    public float gravity = 50f;
    private int test;
    void Start () {
        rb = GetComponent<Rigidbody2D>();
        asi = GameObject.Find("AsiM").GetComponent<Transform>();
        asi2 = GameObject.Find("AsiH").GetComponent<Transform>();

        ky = AKyouyuu.Instance;
        
        ky.isAct = true;
        
        ky.sukoa = 0;
        // A new AKanri replaces any earlier one. Its Start collects the current scene's gimmick
        // blocks, so it must run before StratObjKanri starts the timers on this component.
        ky.ka = new AKanri();
        ky.ka.Start();
        mask = LayerMask.GetMask(LayerName);
        ky.jiki = this.transform;
        
        anime = GameObject.Find("bouACT_3").GetComponent<Animator>();


        ky.ka.StratObjKanri(this);

        ky.gouruPositon = GameObject.Find("Gooru").transform.position;
        ky.stratPositon = GameObject.Find("StratPont").transform.position;
        
        transform.position = ky.stratPositon;
        if (ky.game_mode != AKyouyuu.Instance.MODE_HITORI) {
            // In races, the player's number is passed to Coms.SetXYPlus as the x offset from the
            // start point.
            Coms.SetXYPlus(transform, ky.myNo,0);
        }
        DontDestroyOnLoad(ky.jiki.gameObject);
        isStart = true;
    }

    // Update is called once per frame
    public void Update()
    {
        if (ky.isAct) {

           
            // Ground check: a 0.1-unit line runs down each foot's own up axis from AsiM and AsiH
            // and hits only the "Block" layer. A hit on either line counts as standing.
            ky.jimen = Physics2D.Linecast(asi.position, asi.position - (asi.up * 0.1f), mask) ||
                Physics2D.Linecast(asi2.position, asi2.position - (asi2.up * 0.1f), mask);

            if (ky.jimen) {
                ky.jumpspeed = JAMP_SPEED;
                idou = new Vector2(ky.sayuu, 0);
                // The input is turned into world space by the body's rotation and scaled by speed,
                // so sayuu 1.3 with speed 5 gives 6.5 units per second.
                idou = transform.TransformDirection(idou);
                idou *= speed;
                // A jump starts only if the button is held and isIO is set. isIO is then cleared,
                // so a held button does not jump again on landing until AIO's release re-arms it.
                if (ky.jamp && ky.isIO) {

                    // Lifting the body 0.5 units puts the feet above the 0.1-unit ground check, so
                    // the next frame takes the airborne branch, where the held jump keeps its
                    // speed.
                    Coms.SetY(transform,transform.localPosition.y+0.5f);

                    idou.y = ky.jumpspeed;
                    ky.so.asj.clip = ky.so.jump;
                    ky.so.asj.Play();
                    ky.isIO = false;
                }
            } else {
                idou.x = ky.sayuu * speed;
                if (ky.jamp && !ky.isIO) {
                    ky.jumpspeed = ky.jumpspeed + JAMP_JIZOKU * Time.deltaTime;
                    idou.y = ky.jumpspeed;
                } else {
                    // Without a held jump, gravity takes 50 per second off the vertical speed that
                    // idou keeps between frames.
                    idou.y -= gravity * Time.deltaTime;
                    ky.isIO = true;

                }
            }
            rb.velocity = idou;
        }
        // AKanri advances even while control is off, so the gimmick blocks keep moving while the
        // player is down.
        ky.ka.Update();

    }//Updateend

    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.transform.tag.Equals("Player")) {
            // Landing on top of another player bounces this one up at JAMP_SPEED; being hit from
            // below pushes it down at -8.
            if (ky.jiki.position.y > collision.transform.position.y) {
                ky.jumpspeed = JAMP_SPEED;
            } else {
                
                ky.jumpspeed = -8;
            }
            idou.y = ky.jumpspeed;

            // While this player is knocked down, touching one of the other players in ky.taki
            // stands it up again and gives back control.
            if (ky.jyoutai == ky.JYOUTAI_SI) {
                for (int i = 0; i < ky.taki.Length; i++) {
                    if (collision.transform == ky.taki[i]) {
                        anime.SetBool("taore", false);
                        Coms.SetTaore(ky.jiki, -ky.jiki.localEulerAngles.z);
                        ky.isAct = true;
                        ky.jyoutai = ky.JYOUTAI_TATI;
                    }
                }
            }

        } else if (collision.transform.tag.Equals("Tama")) {
            ky.isAct = false;

            Coms.SetTaore(transform, 90);
            anime.SetBool("taore", true);
            ky.jyoutai = ky.JYOUTAI_SI;

            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -1000));
            ky.sayuu = 0f;
            ky.jamp = false;
            ky.so.ask.clip = AKyouyuu.Instance.so.sasaru;
            ky.so.ask.Play();
        } else if (collision.transform.tag.Equals("Sita")) {
            ky.isAct = false;

            Coms.SetTaore(transform, 90);
            anime.SetBool("taore", true);

            // The x offset passed to Coms.SetXYPlus points toward x = 0: +3 when left of it, -3
            // when right, with 20 on y.
            if (transform.position.x < 0f) {
                Coms.SetXYPlus(transform,3f,20f);
            } else {
                Coms.SetXYPlus( transform,-3f, 20f);
            }
            ky.jyoutai = ky.JYOUTAI_SI;

            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -1000));
            ky.sayuu = 0f;
            ky.jamp = false;
            ky.so.ask.clip = AKyouyuu.Instance.so.rakka;
            ky.so.ask.Play();
        }
    }
    void OnCollisionExit2D0(Collision2D collision)
    {
    }
    /// <summary>
    /// シーン遷移の完了時に実行。 なおここに入る前にStartを終えているのでStart文の命令は再設定、
    /// ここでTransformなどがーとはいらなくなる
    /// </summary>
    /// <param name="level"></param>
    void OnLevelWasLoaded(int level)
    {

        // If a scene loads before Start has run, Start runs first so that ky, ka and the foot
        // points exist before they are used.
        if (!isStart) {
            Start();
        }
        Debug.Log("OnLevelWasLoadedだよ");
        
        ky.gouruPositon = GameObject.Find("Gooru").transform.position;
        ky.stratPositon = GameObject.Find("StratPont").transform.position;

        transform.position = ky.stratPositon;
        if (ky.game_mode != ky.MODE_HITORI) {
            Coms.SetXYPlus(transform, ky.myNo, 0);
        }
        // AKanri must rescan the new scene's blocks before StratObjKanri restarts its timers.
        ky.ka.Start();
        ky.ka.StratObjKanri(this);

    }
}//class　end
