/*
 * Stages of auto mode: None, NextCard and Lottery, valued 0 to 2.
 */
using UnityEngine;

public enum AutoModeStage
{
    None,
    NextCard,
    Lottery
}
