using UnityEngine;

/// <summary>
/// The red dog bonus slot machine: its lever and the red and blue number reels of ten digits.
/// </summary>
public class rBonusItem
{
	public GameObject Bar;
	public UISprite LaBar;
	public UISprite[] BlueNumber;
	public int[] BlueNumberIndex;
	public UISprite[] RedNumber;
	public int[] RedNumberIndex;
	public int BlueLotteryNumber;
	public int RedLotteryNumber;
	public float RedTimer;
	public float BlueTimer;
	public float RedSlotSpeed;
	public float BlueSlotSpeed;
	public bool bStartBlueSlow;
	public bool bStartRedSlow;

	public rBonusItem()
	{
		BlueNumber = new UISprite[10];
		BlueNumberIndex = new int[10];
		RedNumber = new UISprite[10];
		RedNumberIndex = new int[10];
	}
}
