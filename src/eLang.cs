/*
 * Serializable language values: NONE is zero, TW one, EN two and Idn three.
 */
using System;

[Serializable]
public enum eLang
{
    NONE = 0,
    TW,
    EN,
    Idn
}
