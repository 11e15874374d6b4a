using System;

/// <summary>
/// セーブデータ　名前とハイスコア
/// </summary>
[Serializable]
public class SaveDatas {
    public string name;
    public int sukoaM;
}
