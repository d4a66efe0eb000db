/*
 * Turns table cells into values: a bool from 1/0 or true/false, an int list from ids joined by '|'
 * (an empty cell gives an empty list), a Color from a hex RRGGBB or RRGGBBAA cell (a leading '#' is
 * allowed). A cell in another form throws, like int.Parse in the content classes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ContentTools {
    public static bool FormatStringToBool( string str ) {
        bool result;
        if ( bool.TryParse( str, out result ) ) {
            return result;
        }
        return int.Parse( str ) != 0;
    }

    public static List<int> FormatStringToIntList( string str ) {
        List<int> result = new List<int>();
        foreach ( string s in str.Split( new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries ) ) {
            result.Add( int.Parse( s ) );
        }
        return result;
    }

    public static Color FormatStringToColor( string str ) {
        string hex = str.Trim().TrimStart( '#' );
        if ( hex.Length != 6 && hex.Length != 8 ) {
            throw new FormatException( "颜色格式错误：" + str );
        }
        float[] c = { 1f, 1f, 1f, 1f };
        for ( int i = 0; i < hex.Length / 2; i++ ) {
            c[i] = Convert.ToInt32( hex.Substring( i * 2, 2 ), 16 ) / 255f;
        }
        return new Color( c[0], c[1], c[2], c[3] );
    }
}
