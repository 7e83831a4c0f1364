/*
 * Binds the TLoader base to rLevel rows with no added members.
 */
using UnityEngine;


public class Data_Level : TLoader<rLevel>
{
}
