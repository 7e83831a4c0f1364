/*
 * Callback receiving a single Texture and returning nothing.
 */
using UnityEngine;

public delegate void EVT_SetTex1(Texture vTex);
