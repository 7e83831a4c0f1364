/*
 * Callback receiving one GameObject as the model being set.
 */
using UnityEngine;

public delegate void EVT_SetModel(GameObject vModel);
