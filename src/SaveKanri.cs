using UnityEngine;

/// <summary>
/// PlayerPrefs に JSON で保存　書き込みは PlayerPrefs.Save
/// </summary>
public static class SaveKanri {
    public static void Save<T>( string key, T data ) {
        PlayerPrefs.SetString( key, JsonUtility.ToJson( data ) );
    }
    /// <summary>
    /// 保存がなければ null
    /// </summary>
    public static T Load<T>( string key ) where T : class {
        if (!PlayerPrefs.HasKey( key )) {
            return null;
        }
        return JsonUtility.FromJson<T>( PlayerPrefs.GetString( key ) );
    }
}
