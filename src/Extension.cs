using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Conversions that the code calls on texts and times: number texts typed into inputs or shown in
/// labels, hash keys sent to the web server, and OLE automation dates (days since 1899-12-30,
/// as the server sends them, so 0.5 is 12:00); and the reverse lookup of a table's key.
/// </summary>
public static class Extension
{
    /// <summary>
    /// The number in the text; 0 when the text is empty or not a number.
    /// </summary>
    public static int ToInt(this string vText)
    {
        int iValue;
        if (vText == null || !int.TryParse(vText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
            return 0;
        return iValue;
    }

    /// <summary>
    /// The number in the text; 0 when the text is empty or not a number.
    /// </summary>
    public static double ToDouble(this string vText)
    {
        double iValue;
        if (vText == null || !double.TryParse(vText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out iValue))
            return 0;
        return iValue;
    }

    /// <summary>
    /// MD5 of the UTF-8 text as 32 upper-case hex digits.
    /// </summary>
    public static string ToMD5(this string vText)
    {
        byte[] iHash = MD5.HashData(Encoding.UTF8.GetBytes(vText ?? string.Empty));
        StringBuilder iBuilder = new StringBuilder(iHash.Length * 2);
        for (int i = 0; i < iHash.Length; i++)
            iBuilder.Append(iHash[i].ToString("X2"));
        return iBuilder.ToString();
    }

    /// <summary>
    /// The date of an OLE automation date.
    /// </summary>
    public static DateTime ToDateTime(this double vOADate)
    {
        return DateTime.FromOADate(vOADate);
    }
    /// <summary>
    /// The key of the first entry that holds the value; false (and the default key) when none does.
    /// </summary>
    public static bool TryGetKey<TKey, TValue>(this Dictionary<TKey, TValue> vDict, TValue vValue, out TKey vKey)
    {
        foreach (KeyValuePair<TKey, TValue> vPair in vDict)
        {
            if (EqualityComparer<TValue>.Default.Equals(vPair.Value, vValue))
            {
                vKey = vPair.Key;
                return true;
            }
        }
        vKey = default(TKey);
        return false;
    }
}
