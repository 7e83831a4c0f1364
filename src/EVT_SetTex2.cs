/*
 * Callback receiving an int index together with a Texture.
 */
using UnityEngine;

public delegate void EVT_SetTex2(int vIndex, Texture vTex);
