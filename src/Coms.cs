/*
 * Static helpers that set or shift a Transform's world x and y while keeping its z, set its local
 * y, and turn it about z to fall over or get up.
 */
using UnityEngine;

/// <summary>
/// 座標と向きの共通処理
/// </summary>
public static class Coms {
    public static void SetXY( Transform tr, float x, float y ) {
        tr.position = new Vector3( x, y, tr.position.z );
    }
    public static void SetXYPlus( Transform tr, float x, float y ) {
        tr.position = new Vector3( tr.position.x + x, tr.position.y + y, tr.position.z );
    }
    /// <summary>
    /// Unlike SetXY, this sets the local y, relative to the parent.
    /// </summary>
    public static void SetY( Transform tr, float y ) {
        tr.localPosition = new Vector3( tr.localPosition.x, y, tr.localPosition.z );
    }
    /// <summary>
    /// z の角度を kakudo だけ回す。90 で倒れる、今の角度のマイナスで起き上がる
    /// </summary>
    public static void SetTaore( Transform tr, float kakudo ) {
        Vector3 k = tr.localEulerAngles;
        tr.localEulerAngles = new Vector3( k.x, k.y, k.z + kakudo );
    }
}
