using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 対戦のメッセージをバイトに変換　先頭の char が種類
/// </summary>
public static class Hen {
    /// <summary>
    /// ギミックの種類と番号　6バイト
    /// </summary>
    public static byte[] GetHouByte( char type, int ban ) {
        return BitConverter.GetBytes( type ).Concat( BitConverter.GetBytes( ban ) ).ToArray();
    }
    /// <summary>
    /// 'N' と次の面
    /// </summary>
    public static byte[] GetNextByte( char type, int men ) {
        return GetHouByte( type, men );
    }
    /// <summary>
    /// 'J' と自機の x, y, 番号, 状態, 向き
    /// </summary>
    public static byte[] GetJikiByte( Transform jiki, int myNo, int jyoutai, bool isMigi ) {
        return BitConverter.GetBytes( 'J' )
            .Concat( BitConverter.GetBytes( jiki.position.x ) )
            .Concat( BitConverter.GetBytes( jiki.position.y ) )
            .Concat( BitConverter.GetBytes( myNo ) )
            .Concat( BitConverter.GetBytes( jyoutai ) )
            .Concat( BitConverter.GetBytes( isMigi ) ).ToArray();
    }
}
