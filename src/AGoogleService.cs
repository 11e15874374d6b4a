/*
 * Sets up Google Play Games when this component starts: it builds a default client configuration,
 * installs it, turns on debug logging and makes Play Games the active social platform.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class AGoogleService : MonoBehaviour {
    private static System.Action<bool> jm;
	// Use this for initialization
	void Start () {
        
        //PlayGamesClientConfigurationクラスのBuiderクラスのインスタンスを取得　GPGSのバージョンが0.92以上は必須
        PlayGamesClientConfiguration config =
            new PlayGamesClientConfiguration.Builder().Build();

        //PlayGamesPlatformのインスタンスを設定する。GPGSを使う場合は必須　
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;

        
        PlayGamesPlatform.Activate();

        


        // Sign-in is requested only after Activate, so that the Social calls go through the
        // configured Play Games platform.
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("Success!");
            
        });
    }

    // Update is called once per frame
    void Update () {
		
	}
}
