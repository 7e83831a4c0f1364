/// <summary>
/// Main message numbers the table list joins tables on: the groups of TProtocolMgr.Init for the
/// dragon tiger (47), joker 7 slot (38), hundred table (44), grab-banker cow (45), mahjong (34),
/// horse race (40) and niu niu (22) servers; pai gow and PDK have no group here and follow after.
/// </summary>
public enum eCGSocketMessage
{
	eCGSocketMessage_Table_Niuniu = 22,
	eCGSocketMessage_Table_Mahjong = 34,
	eCGSocketMessage_Table_Slot_7 = 38,
	eCGSocketMessage_Table_Horse = 40,
	eCGSocketMessage_Table_BaiRen = 44,
	eCGSocketMessage_Table_BullBull = 45,
	eCGSocketMessage_Table_Long_Hu = 47,
	eCGSocketMessage_Table_Paigow = 48,
	eCGSocketMessage_Table_PDK = 49,
}
