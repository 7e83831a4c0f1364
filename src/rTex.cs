/*
 * Pairs a name string with a Unity Texture reference.
 */
using UnityEngine;

public struct rTex
{
    public string Name;
    public Texture Tex;

    public rTex( string vName, Texture vTex)
    {
        Name = vName;
        Tex = vTex;
    }
}
