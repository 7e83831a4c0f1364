using UnityEngine;

/// <summary>
/// The eight red dog sprites and the seven lottery lights.
/// </summary>
public class rDogModel
{
	public UISprite[] Dog;
	public UISpriteAnimation[] DogAni;
	public GameObject[] LotteryLight;

	public rDogModel()
	{
		Dog = new UISprite[8];
		DogAni = new UISpriteAnimation[8];
		LotteryLight = new GameObject[7];
	}
}
