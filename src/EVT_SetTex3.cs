/*
 * Texture callback whose index defaults to 0 when a caller omits it.
 */
using UnityEngine;

public delegate void EVT_SetTex3(Texture vTex, int vIndex = 0);
