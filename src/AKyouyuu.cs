using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared game state, kept across scenes as a single instance.
/// </summary>
public class AKyouyuu:MonoBehaviour {
    [HideInInspector]
    public bool jamp = false;
    [HideInInspector]
    public float sayuu = 0f;
    public float jumpspeed = 20f;
    public float idou = 1.3f;
    /// <summary>
    /// 一人用ですのでもう使われてないらしいです_(┐「ε:)_
    /// </summary>
    [HideInInspector]
    public bool isService = false,isMigi =  true;
    
    /// <summary>
    /// 滝用　先の入力した文字
    /// </summary>
    [HideInInspector]
    public int myNo=3;
    /// <summary>
    /// 滝用　目印のテキスト
    /// </summary>
    public string MyId;
    /// <summary>
    /// inoti is lives and men is the current stage number. The title buttons set both.
    /// </summary>
    public int inoti = 10,men =1;
    [HideInInspector]
    public int jyoutai;
    /// <summary>
    /// jyoutai takes one of these values. JYOUTAI_SI means the player is down.
    /// </summary>
    [HideInInspector]
    public int JYOUTAI_TATI = 1,JYOUTAI_ARUKI = 2, JYOUTAI_JAMP = 3, JYOUTAI_KURAI = 4, JYOUTAI_SI = 5;
    /// <summary>
    /// The last stage number. Awake overwrites it with mendayo (8). CNext loads "Ten" once men
    /// passes it.
    /// </summary>
    public int MEN = 8;
    private int mendayo = 8;
    /// <summary>
    /// 鍵がかかってるかのフラグ、接地フラグ？
    /// </summary>
    [HideInInspector]
    public bool isAct=true,isIO = true;
    /// <summary>
    /// ハットするかどうかのフラグ的な
    /// </summary>
    public bool jimen;
    /// <summary>
    /// 主人公　更新する
    /// </summary>
    public Transform jiki;
    /// <summary>
    /// 主人公！
    /// </summary>
    public SpriteRenderer sr;
    #region[複数]
    /// <summary>
    /// 本来　4人以上でもいけるwwww
    /// </summary>
    public int game_mode;
    /// <summary>
    /// 何声で遊べるか定数
    /// </summary>
    [HideInInspector]
    public int  MODE_HITORI = 0, MODE_R = 1, MODE_SEND = 2, MODE_ACCESPT = 3;

    /// <summary>
    /// 滝　ここが非常に非常に非常に難しい
    /// </summary>
    public Transform[] taki;
    /// <summary>
    /// 滝IDを保存　あっても使い道ないくない？？？
    /// </summary>
    public string[] taki_id;
    /// <summary>
    /// 滝の　左右反転確認用
    /// </summary>
    public bool[] taki_muki;
    /// <summary>
    /// 滝の　左右反転
    /// </summary>
    public SpriteRenderer[] taki_sr;
    /// <summary>
    /// 滝　更新する
    /// </summary>
    public Animator[] taki_anime;
    #endregion

    /// <summary>
    /// SEを行うデータです
    /// </summary>
    [HideInInspector]
    public SousaOto so;
    /// <summary>
    /// オブジェクト管理
    /// </summary>
    [HideInInspector]
    public AKanri ka;


    [HideInInspector]
    public Vector3 gouruPositon;
    [HideInInspector]
    public Vector3 stratPositon;

    /// <summary>
    /// ゴールコースを識別するフラグ
    /// </summary>
    public bool isGouru;

    [HideInInspector]
    public Text dtext;
    [HideInInspector]
    public string dmess = string.Empty;
    [HideInInspector]
    public bool isNippon;//はてな１
    [HideInInspector]
    public int sukoa;
    [HideInInspector]
    public DateTime time;

    public int room;


    private static bool created = false;
   
    /// <summary>
    /// The first instance persists. Copies in scenes loaded later destroy themselves, so the shared
    /// state survives.
    /// </summary>
    void Awake()
    {
        if (!created) {
            
            DontDestroyOnLoad(this.gameObject);
            created = true;
            // AKanri moves blocks per frame, so this rate sets their speed.
            Application.targetFrameRate = 60;
            so = new SousaOto( this );
            MEN = mendayo;
        } else {
            Destroy(this.gameObject);
        }
    }

 
    void Start0() {
       
    }
    void Update0()
    {
        
    }
    private static AKyouyuu instance = null;
    /// <summary>Awake関数より早く動くので（ほんへあるのに０があるの楽しいな）
    /// シングルトンっていうらしいよ（知らずに書いて無）
    /// </summary>
    public static AKyouyuu Instance {
        get {
            // Returns null, after logging, if no AKyouyuu exists in the scene yet.
            if (null == instance) {

                /**
                 * unity に属しているオブジェクトの検索.
                 */
                instance = (AKyouyuu)FindObjectOfType( typeof( AKyouyuu ) );
                if (null == instance) {
                    Debug.Log( " Kyouyuu Instance Error " );
                }
            }
            return instance;
        }
    }

}//class　end
