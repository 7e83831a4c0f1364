/*
 * Defines fixed-size wide-character text structs for 16, 32, 64, 100 and 200 characters, plus the
 * matching length constants. Each struct wraps one char array, converts implicitly to and from
 * string, and compares by building strings from the raw arrays. Nothing here enforces the declared
 * lengths: converting from a string yields an array exactly as long as that string. The five
 * structs repeat the same members, so a change to one usually belongs in all five.
 */
using System;

/// <summary>
/// 寬字結構長度-共用
/// </summary>
public class GWideCharConst
{
    /// <summary>
    /// 16字
    /// </summary>
    public const int Len_16 = 16;

    /// <summary>
    /// 32字
    /// </summary>
    public const int Len_32 = 32;

    /// <summary>
    /// 64字
    /// </summary>
    public const int Len_64 = 64;

    /// <summary>
    /// 100字
    /// </summary>
    public const int Len_100 = 100;

    /// <summary>
    /// 200字
    /// </summary>
    public const int Len_200 = 200;
}

/// <summary>
/// 寬字結構-16字
/// </summary>
[Serializable]
public struct WideChar16
{
    /// <summary>
    /// May be null for a default instance; new string(null) yields an empty string, so the
    /// conversions and comparisons below treat null like an empty array.
    /// </summary>
    public char[] Text;

    public static implicit operator String(WideChar16 w)
    {
        // Strips every '\0' character, including embedded ones, so a zero-padded buffer "ab\0\0"
        // becomes "ab".
        return new string(w.Text).Replace("\0", "");
    }

    public static implicit operator WideChar16(string s)
    {
        // A null string throws here, because ToCharArray is called on it. The array is not padded
        // to 16 characters.
        return new WideChar16
        {
            Text = s.ToCharArray()
        };
    }

    /// <summary>
    /// Compares the raw arrays, including trailing '\0' characters, so "ab" and "ab\0\0" are
    /// unequal even though both convert to "ab".
    /// </summary>
    public static bool operator ==(WideChar16 w1, WideChar16 w2)
    {
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return String.Equals(value1, value2);
    }

    /// <summary>
    /// This is the exact negation of == and uses the same raw comparison.
    /// </summary>
    public static bool operator !=(WideChar16 w1, WideChar16 w2)
    {
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return !String.Equals(value1, value2);
    }

    public override bool Equals(Object obj)
    {
        if (!(obj is WideChar16))
            return false;

        // Any boxed object that is not a WideChar16 returns false before the cast, so the cast
        // cannot throw.
        return this == (WideChar16)obj;
    }

    public override int GetHashCode()
    {
        // Defers to the value-type default hash, which does not derive from the string comparison
        // used by ==.
        return base.GetHashCode();
    }

    public override string ToString()
    {
        // Unlike the implicit string conversion, this keeps any '\0' characters from the array.
        return new string(Text);
    }
};

/// <summary>
/// 寬字結構-32字
/// </summary>
[Serializable]
public struct WideChar32
{
    public char[] Text;

    public static implicit operator String(WideChar32 w)
    {
        // Strips every '\0', as in WideChar16.
        return new string(w.Text).Replace("\0", "");
    }

    public static implicit operator WideChar32(string s)
    {
        // A null string throws; the array length equals the string length.
        return new WideChar32
        {
            Text = s.ToCharArray()
        };
    }

    public static bool operator ==(WideChar32 w1, WideChar32 w2)
    {
        // The raw arrays are compared with padding included, so padded and unpadded text differ.
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return String.Equals(value1, value2);
    }

    public static bool operator !=(WideChar32 w1, WideChar32 w2)
    {
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return !String.Equals(value1, value2);
    }

    public override bool Equals(Object obj)
    {
        if (!(obj is WideChar32))
            return false;

        // A non-WideChar32 object returns false before the cast.
        return this == (WideChar32)obj;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        // The '\0' characters are kept here, unlike in the string conversion.
        return new string(Text);
    }
};

/// <summary>
/// 寬字結構-64字
/// </summary>
[Serializable]
public struct WideChar64
{
    public char[] Text;

    public static implicit operator String(WideChar64 w)
    {
        // Strips every '\0', as in WideChar16.
        return new string(w.Text).Replace("\0", "");
    }

    public static implicit operator WideChar64(string s)
    {
        // A null string throws; the array is not padded to 64 characters.
        return new WideChar64
        {
            Text = s.ToCharArray()
        };
    }

    public static bool operator ==(WideChar64 w1, WideChar64 w2)
    {
        // The raw arrays are compared with padding included.
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return String.Equals(value1, value2);
    }

    public static bool operator !=(WideChar64 w1, WideChar64 w2)
    {
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return !String.Equals(value1, value2);
    }

    public override bool Equals(Object obj)
    {
        if (!(obj is WideChar64))
            return false;

        return this == (WideChar64)obj;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        // Keeps '\0' characters, so the result may differ from the implicit conversion.
        return new string(Text);
    }
};

/// <summary>
/// 寬字結構-100字
/// </summary>
[Serializable]
public struct WideChar100
{
    public char[] Text;

    public static implicit operator String(WideChar100 w)
    {
        // Strips every '\0', as in WideChar16.
        return new string(w.Text).Replace("\0", "");
    }

    public static implicit operator WideChar100(string s)
    {
        // A null string throws; the length is not fixed at 100 characters.
        return new WideChar100
        {
            Text = s.ToCharArray()
        };
    }

    public static bool operator ==(WideChar100 w1, WideChar100 w2)
    {
        // The raw arrays are compared with padding included.
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return String.Equals(value1, value2);
    }

    public static bool operator !=(WideChar100 w1, WideChar100 w2)
    {
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return !String.Equals(value1, value2);
    }

    public override bool Equals(Object obj)
    {
        if (!(obj is WideChar100))
            return false;

        return this == (WideChar100)obj;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        // Keeps '\0' characters, unlike the implicit conversion.
        return new string(Text);
    }
};

/// <summary>
/// 寬字結構-200字
/// </summary>
[Serializable]
public struct WideChar200
{
    public char[] Text;

    public static implicit operator String(WideChar200 w)
    {
        // Strips every '\0', as in WideChar16.
        return new string(w.Text).Replace("\0", "");
    }

    public static implicit operator WideChar200(string s)
    {
        // A null string throws; the length is not fixed at 200 characters.
        return new WideChar200
        {
            Text = s.ToCharArray()
        };
    }

    public static bool operator ==(WideChar200 w1, WideChar200 w2)
    {
        // The raw arrays are compared with padding included.
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return String.Equals(value1, value2);
    }

    public static bool operator !=(WideChar200 w1, WideChar200 w2)
    {
        string value1 = new string(w1.Text);
        string value2 = new string(w2.Text);
        return !String.Equals(value1, value2);
    }

    public override bool Equals(Object obj)
    {
        if (!(obj is WideChar200))
            return false;

        return this == (WideChar200)obj;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        // Keeps '\0' characters, unlike the implicit conversion.
        return new string(Text);
    }
};
