//--CGimikkukunnn  ダサイ＞ｏ＜--
//ギミックくんは標準の配置位置と、移動量、自動で隠すまでの時間、という数字の管理を行います。
//それと定期的にギミックを標準位置に移動させる。
//親を開いて見残しのないようにという所と渡すは最小で、増える理由は直感的には処理が分かりにくくなったりface・∀・lまぁそーゆー事ごめん説明下手だね
using UnityEngine;


/// <summary>クラス
/// オブジェクトをフレームで制御する方法にした際に作った子。マップ一つにスクリプトを一つ作ってた箇所の改善
/// </summary>
/// <remarks>
/// できる移動方法は３つ　IVT
/// I 発酵住措置とかジャンプできる泥ブロック　
/// T　自分の真下で踏んだ方向に吹き飛ぶ
/// V　踏みながら真下に移動すれば隠れられる　トゲ用
/// </remarks>
public class CGimikku :MonoBehaviour {
    //基本位置とお引越し後の座標
    [HideInInspector]
    public float xs, ys,
           xact = 0,yact = 0;
    /// <summary>
    /// xp, yp are the per-frame step of a type 'I' block or the push force of a 'T'. xt, yt are a
    /// 'V' block's other point, which Start swaps with its placed position.
    /// </summary>
    public float xp, yp, xt, yt;

    [HideInInspector]
    public int ban;

    [HideInInspector]
    public bool isAct;

    private Transform tr;
    private byte[] tmp;
    public char type = 'I';

    public int Jikan = 2;
    [HideInInspector]
    public int counter = -1;
    // Use this for initialization
    void Start () {
        
        tr = transform.parent.Find("Tama");
        //ブロックの本来の位置
        xs = tr.position.x;
        ys = tr.position.y;
        // A 'V' block begins at (xt, yt). After the swap, xs, ys (where ObjReset returns it) hold
        // that point, and xt, yt hold the placed position that Visble moves it to.
        if (type == 'V') {
            Coms.SetXY(tr, xt, yt);
            float tmx = xt;
            float tmy = yt;
            xt = xs;
            yt = ys;
            xs = tmx;
            ys = tmy;
        }

        tmp = new byte[6];
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        
        // isAct blocks further triggers until ObjReset clears it.
        if (!isAct) {

            switch (type) {
                case 'I':
                    xact = xp;
                    yact = yp;
                    break;
                case 'T':
                    Tobu();
                    break;
                case 'V':
                    if(collider.transform == AKyouyuu.Instance.jiki) {
                        // A 'V' block reacts only to this device's player rising from below its
                        // target y. The rise is turned into a fall at -5.
                        if (AKyouyuu.Instance.jiki.position.y < yt&& 0<AKyouyuu.Instance.jumpspeed) {
                            AKyouyuu.Instance.jumpspeed = -5;                        
                            Visble();
                        } else { return; }
                    } else { return; }
                    break;
                default:
                    break;
            }
            // Every accepted touch starts the countdown and, in races, sends the block's type and
            // index.
            counter = Jikan;
            isAct = true;
            Debug.Log(type);
            if (AKyouyuu.Instance.game_mode != AKyouyuu.Instance.MODE_HITORI) {
              
                tmp = Hen.GetHouByte(type, ban);
                RaceManager.SendMsTrue(tmp);
               
            }
        }
    }
    void Tobu()
    {
        // A type 'T' block gets a single push of (xp, yp) on its Rigidbody2D.
        tr.GetComponent<Rigidbody2D>().AddForce(new Vector2(xp, yp));
    }
    private void Visble()
    {
        AKyouyuu.Instance.so.ask.clip = AKyouyuu.Instance.so.koumei;
        AKyouyuu.Instance.so.ask.Play();
        Coms.SetXY(tr, xt, yt);
    }
    
}//クラス　終了
