/// <summary>
/// String ids of the table list's game names; nothing in the code fixes them, so they are numbered
/// in the order the code uses them.
/// </summary>
public enum eString_Base
{
	表單桌子Long_Hu = 0,
	表單桌子Slot_7,
	表單桌子BaiRen,
	表單桌子PaiGow,
	表單桌子BullBull,
	表單桌子Mahjong,
	表單桌子PDK,
}
