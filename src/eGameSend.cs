/// <summary>
/// Join-table sub numbers of the table list's servers: 1 (answered by Rcv_0xx_001), the joker 7
/// slot enters on 10.
/// </summary>
public enum eGameSend
{
	Table_Long_Hu_Into = 1,
	Table_BaiRen_Into = 1,
	Table_Paigow_Into = 1,
	Table_BullBull_Into = 1,
	Table_Mahjong_Into = 1,
	Table_PDK_Into = 1,
	Table_Niuniu_Into = 1,
	Table_Slot_7_Into = 10,
}
