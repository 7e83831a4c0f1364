/*
 * Holds two six-slot sprite arrays, one for people and one for seats.
 */
using LanmeLor;
using UnityEngine;

public class rMythSlotPeople
{
	public UISprite[] NumPeople;
	public UISprite[] NumSeat;

	public rMythSlotPeople()
	{
		NumPeople = new UISprite[6];
		NumSeat = new UISprite[6];
    }
}
