/*
 * Runs the title screen. On start it signs in to Google Play Games and loads the save. It keeps
 * the better of the last game's score and the saved best, then fills the score label and name
 * field; with no save it writes a new one. On a Japanese system it relabels the three match
 * buttons. The button handlers set the game mode and lives in AKyouyuu and load the next scene,
 * save a changed name, or quit.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ATitole : MonoBehaviour {
    AKyouyuu ky;

    SaveDatas sd;

	void Start () {
        ky = AKyouyuu.Instance;
        GameServiceSetup();

        // Save and load share the single SaveKanri key "key"; ShiyoureiSave then calls
        // PlayerPrefs.Save to write it to disk.
        sd = ShiyoureiLoad();
        if (sd != null) {
            // After a game, the higher of its score and the saved one is kept as the best score.
            if (ky.sukoa > sd.sukoaM) {
                sd.sukoaM = ky.sukoa;
                ShiyoureiSave( sd );
            }
            Text s = GameObject.Find( "Ten" ).GetComponent<Text>();
            s.text = "SCORE_"+sd.sukoaM.ToString();
            InputField text = GameObject.Find("Namae").GetComponent<InputField>();
            text.text = sd.name;
            // AKyouyuu has no name field of its own, so this renames its GameObject (Object.name);
            // Namae compares the input against that name.
            ky.name = sd.name; 
        } else {
            sd = new SaveDatas();
            ShiyoureiSave( sd );
        }
        string sk = Application.systemLanguage.ToString();
        
        Debug.Log( sk );
        // Only SystemLanguage.Japanese matches this enum-name check; other languages keep the
        // labels set in the scene.
        if (sk == "Japanese") {
            ky.isNippon = true;
            Text s = GameObject.Find( "Button (1)/Text" ).GetComponent<Text>();
            s.text = "ランダムマッチ";
            Text k = GameObject.Find( "Button (2)/Text" ).GetComponent<Text>();
            k.text = "友達を招待する";
            Text n = GameObject.Find( "Button (3)/Text" ).GetComponent<Text>();
            n.text = "招待を受ける";

        }
        
    }

    /// <summary>
    /// テイク5　ボタン
    /// </summary>
    public void Owari()
    {
        Application.Quit();
    }
    /// <summary>
    /// テイク5　ボタン
    /// </summary>
    public void Namae()
    {
        InputField text = GameObject.Find("Namae").GetComponent<InputField>();
        // The name is saved only if the typed text differs from ky.name, and ky.name is not
        // updated here.
        if (!text.text.Equals(ky.name)) {
            sd.name = text.text;
            ShiyoureiSave( sd );
        }
    }
    public void ShiyoureiSave( SaveDatas data ) {
        SaveKanri.Save<SaveDatas>( "key", data );
        PlayerPrefs.Save();
    }
    public SaveDatas ShiyoureiLoad() {
        return SaveKanri.Load<SaveDatas>( "key" );
    }
   
	void Update () {
	    
	}
    /// <summary>
    /// ゲームサービスを開く　最初の一回きり
    /// </summary>
    void GameServiceSetup()
    {
        // An exception during setup leaves isService false. Sign-in reports later through the
        // callback, which sets isService to its result.
        try {
            //PlayGamesClientConfigurationクラスのBuiderクラスのインスタンスを取得　GPGSのバージョンが0.92以上は必須
            PlayGamesClientConfiguration config =
                new PlayGamesClientConfiguration.Builder().Build();

            //PlayGamesPlatformのインスタンスを設定する。GPGSを使う場合は必須　
            PlayGamesPlatform.InitializeInstance( config );

            //GPGSのアクティブ
            PlayGamesPlatform.Activate();

            //認証
            Social.localUser.Authenticate( ( bool success ) => {

                
                if (success) {
                    ky.isService = true;
                } else {
                    ky.isService = false;
                }
            } );
        } catch {
            ky.isService = false;
        }
    }

    public void PlaySingle()
    {
        ky.game_mode = ky.MODE_HITORI;
        // Single play starts at "Men1" with 100 lives; the race modes start with 10 lives and go
        // through the "Room" scene.
        ky.inoti = 100;
        ky.men = 1;
        SceneManager.LoadScene("Men1");
    }
    public void PlayRandome()
    {
        ky.inoti = 10;
        ky.game_mode = ky.MODE_R;
        ky.men = 1;
        SceneManager.LoadScene("Room");   
    }
    public void SendMaluti()
    {
        ky.inoti = 10;
        ky.game_mode = ky.MODE_SEND;
        ky.men = 1;
        SceneManager.LoadScene("Room");
        
    }
    public void AccseptMaluti()
    {
        ky.inoti = 10;
        ky.game_mode = ky.MODE_ACCESPT;
        ky.men = 1;
        SceneManager.LoadScene("Room");
        
    }
    public void Infomation()
    {
        SceneManager.LoadScene("Jyohou");
    }
}
