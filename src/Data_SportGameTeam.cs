/*
 * Defines the sport team row type and binds the TLoader base to it.
 */
using UnityEngine;

public class rSportGameTeam
{
    public ushort ID;
    public byte Kind;
    public byte Number;
    public string LongName;
    public string ShortName;
}

public class Data_SportGameTeam : TLoader<rSportGameTeam>
{
}
