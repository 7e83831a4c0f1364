/*
 * Callback receiving one Texture2D, named for a screenshot result.
 */
using UnityEngine;

public delegate void EVT_ScreenShot(Texture2D vTex);
