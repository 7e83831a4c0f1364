/*
 * Binds the TLoader base to rItemData rows with no added members.
 */
using UnityEngine;


public class Data_ItemData : TLoader<rItemData>
{
}
