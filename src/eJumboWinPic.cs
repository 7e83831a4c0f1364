/*
 * Serializable symbol values run from none at 0 to Chip at 13. CHIPFROMSERVER at 200 and
 * WILDFROMSERVER at 255 sit outside that range, and both fit in a byte.
 */
using System;

[Serializable]
public enum eJumboWinPic
{
    none,
    Ten,
    Eleven,
    Twelve,
    King,
    Ace,
    Plum,
    Diamond,
    Heart,
    Spades,
    TSeven,
    Star,
    Wild,
    Chip,

    CHIPFROMSERVER = 200,
    WILDFROMSERVER = 255
}
