/*
 * Serializable enum with five sequential values, from NONE at zero to ERROR at four.
 */
using System;

[Serializable]
public enum eHTTP
{
    NONE = 0,
    UPDATE,
    DOWNLOAD,
    OVER,
    ERROR
}
