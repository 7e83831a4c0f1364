/*
 * Keeps the client's achievement state. After the achievement table is loaded, DoOtherSaveData
 * groups its rows into a tree of main kind, sub kind and sequence, which OtherSaveData and
 * GetTotalEffortNum read. To grant an achievement, a check looks up the row and stops if its
 * effort mark is already set. Otherwise it tests the row's condition kind against the role's
 * counters through CheckConditionIsReach, then sets the mark and sends a claim carrying the row's
 * ID. GetNowConditionValue reads the same counters as a progress number, and CheckIsNotGetPrize
 * finds earned but unclaimed rewards. The instance registers itself as GameInfo.AchievementMgr
 * when constructed and unregisters in Free.
 */
using LanmeLor.Memory;
using UnityEngine;

public class TAchievementMgr
{
	/// <summary>
	/// Registers the new instance in the shared GameInfo.AchievementMgr slot, so constructing a
	/// second instance replaces the first there; Free clears the slot again.
	/// </summary>
	public TAchievementMgr(MonoBehaviour vMono)
	{
		GameInfo.AchievementMgr = this;
		this.mMono = vMono;
	}

	/// <summary>
	/// Grouped table built by DoOtherSaveData. It is null until that method has run, and each later
	/// call replaces it with a new array.
	/// </summary>
	public rAchievement_OtherSave[] OtherSaveData
	{
		get
		{
			return this.mOtherSaveData;
		}
	}

	/// <summary>
	/// Builds the grouped table in two passes over the loaded achievement rows. The first pass
	/// finds the largest MainKind to size the outer array, because a main kind is stored at index
	/// MainKind - 1; the second pass fills it. Rows with MainKind 0 are skipped entirely. Example:
	/// rows with main kinds 1, 1 and 3 give an array of length 3, where slot 0 has TotalCount 2,
	/// slot 2 has TotalCount 1 and slot 1 keeps its default values. If no row has a non-zero
	/// MainKind, the array is empty.
	/// </summary>
	public void DoOtherSaveData()
	{
		// MainKind is a byte, so the search starts at 0 and the outer length can be at most 255.
		byte b = 0;
		for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
		{
			rAchievementData_Load dataByIndex = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
			if (dataByIndex.MainKind > b)
			{
				b = dataByIndex.MainKind;
			}
		}
		// The length equals the largest MainKind, so index MainKind - 1 is in range for every row
		// seen in the first pass.
		this.mOtherSaveData = new rAchievement_OtherSave[(int)b];
		for (int j = 0; j < GameInfo.DataMgr.Data_Achievement.Count; j++)
		{
			rAchievementData_Load dataByIndex2 = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(j);
			if (dataByIndex2.MainKind != 0)
			{
				// TotalCount counts every row of this main kind, including rows whose SubKind or
				// Effort_Sequence is 0 and which are therefore not stored below; GetTotalEffortNum
				// sums these counts.
				this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].TotalCount += 1;
				// Sub-kind slots are created once per main kind, on its first row, with the length
				// the data manager reports for that main kind; SubKind must lie between 1 and that
				// length.
				if (this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData == null)
				{
					this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData = new rAchievement_SubData[(int)GameInfo.DataMgr.Data_Achievement.GetSubMaxKindByMainKind(dataByIndex2.MainKind)];
				}
				if (dataByIndex2.SubKind != 0)
				{
					// Each sub kind gets a fixed ten sequence slots, so Effort_Sequence must be 1
					// to 10. A row with SubKind 0 is counted above but gets no slot.
					if (this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data == null)
					{
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data = new rAchievementData_Save[10];
					}
					if (dataByIndex2.Effort_Sequence != 0)
					{
						// Rows that share main kind, sub kind and sequence write to the same slot,
						// so the later row's fields and prizes overwrite the earlier ones while
						// TotalCount still counts both rows.
						if (this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize == null)
						{
							// The three prize slots match the three item ID and count column pairs
							// copied below.
							this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize = new rAchievement_Prize[3];
						}
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].ID = dataByIndex2.ID;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Effort_Mark = dataByIndex2.Effort_Mark;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].NAME = dataByIndex2.NAME;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Method = dataByIndex2.Method;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Effort_Kind = dataByIndex2.Effort_Kind;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].ShowMSG = dataByIndex2.ShowMSG;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].ConditionKind = dataByIndex2.ConditionKind;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].ConditionValue = dataByIndex2.ConditionValue;
						// Prize slots 0, 1 and 2 take the row's first, second and third item ID
						// and count, in that order.
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize[0].ItemID = dataByIndex2.ItemID1;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize[0].ItemNum = dataByIndex2.ItemNum1;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize[1].ItemID = dataByIndex2.ItemID2;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize[1].ItemNum = dataByIndex2.ItemNum2;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize[2].ItemID = dataByIndex2.ItemID3;
						this.mOtherSaveData[(int)(dataByIndex2.MainKind - 1)].SubData[(int)(dataByIndex2.SubKind - 1)].Data[(int)(dataByIndex2.Effort_Sequence - 1)].Prize[2].ItemNum = dataByIndex2.ItemNum3;
					}
				}
			}
		}
	}

	public void CheckReachAchievement(int vMainKind = 0)
	{
	}

	public void CheckAchievementByMark(ushort vMark)
	{
	}

	/// <summary>
	/// Grants the achievement with this key if it is not yet marked and its condition holds. The
	/// mark is set in the local role data before the claim is sent, so a repeated call stops at the
	/// first check instead of sending the claim again.
	/// </summary>
	public void CheckAchievementByID(ushort vID)
	{
		rAchievementData_Load dataByKey = GameInfo.DataMgr.Data_Achievement.GetDataByKey((int)vID);
		// A non-zero mark for this row's Effort_Mark index is treated as already earned and ends
		// the check.
		if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, (int)dataByKey.Effort_Mark) > 0)
		{
			return;
		}
		if (this.CheckConditionIsReach(dataByKey.ConditionKind, dataByKey.ConditionValue))
		{
			GameInfo.RoleMgr.Set_OD_EffortMark((ushort)dataByKey.Effort_Mark, 1);
			this.SendGetAchievement(dataByKey.ID);
		}
	}

	/// <summary>
	/// Follows the same grant path as CheckAchievementByID but skips CheckConditionIsReach. An
	/// unmarked achievement is marked and claimed unconditionally; a marked one is left alone.
	/// </summary>
	public void CheckAchievementAllClearByID(ushort vID)
	{
		rAchievementData_Load dataByKey = GameInfo.DataMgr.Data_Achievement.GetDataByKey((int)vID);
		if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, (int)dataByKey.Effort_Mark) > 0)
		{
			return;
		}
		GameInfo.RoleMgr.Set_OD_EffortMark((ushort)dataByKey.Effort_Mark, 1);
		this.SendGetAchievement(dataByKey.ID);
	}

	/// <summary>
	/// Tests one condition kind against a threshold. Most kinds compare a single role counter with
	/// &gt;= vValue, so a counter equal to the threshold passes. Kinds with no case, such as 56 and
	/// 58, fall through to the inner default and return false. Example: kind 6 with vValue 20
	/// becomes true once Base.LV reaches 20.
	/// </summary>
	private bool CheckConditionIsReach(ushort vConditionKind, int vValue)
	{
		int num = 0;
		bool result = false;
		switch (vConditionKind)
		{
		case 1:
			// Kinds 1 to 59 each read counters from RoleMgr.OD.EffortProperty1 or RoleMgr.Base,
			// and GetNowConditionValue uses the same kind numbers for the same counters.
			if (GameInfo.RoleMgr.OD.EffortProperty1.HeadCount >= vValue)
			{
				result = true;
			}
			break;
		case 2:
		{
			// Kind 2 counts how many table rows have their effort mark set and compares that count
			// with vValue. For example, three marked rows with vValue 5 give false.
			for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
			{
				rAchievementData_Load dataByIndex = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
				if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, (int)dataByIndex.Effort_Mark) > 0)
				{
					num++;
				}
			}
			if (num >= vValue)
			{
				result = true;
			}
			break;
		}
		case 3:
			if (GameInfo.RoleMgr.OD.EffortProperty1.GoodFriendNum >= vValue)
			{
				result = true;
			}
			break;
		case 4:
			if (GameInfo.RoleMgr.OD.EffortProperty1.InviteFriendNum >= vValue)
			{
				result = true;
			}
			break;
		case 5:
			if (GameInfo.RoleMgr.OD.EffortProperty1.MaxGMoney >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 6:
			if (GameInfo.RoleMgr.Base.LV >= vValue)
			{
				result = true;
			}
			break;
		case 7:
			if (GameInfo.RoleMgr.Base.MarketingPoint >= vValue)
			{
				result = true;
			}
			break;
		case 8:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_Play >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 9:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_Win >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 10:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_Bonus >= vValue)
			{
				result = true;
			}
			break;
		case 11:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe >= vValue)
			{
				result = true;
			}
			break;
		case 12:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinCrazyWuDe >= vValue)
			{
				result = true;
			}
			break;
		case 13:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe >= vValue)
			{
				result = true;
			}
			break;
		case 14:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseCrazyWuDe >= vValue)
			{
				result = true;
			}
			break;
		case 15:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Play >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 16:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Win >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 17:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit >= vValue)
			{
				result = true;
			}
			break;
		case 18:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR >= vValue)
			{
				result = true;
			}
			break;
		case 19:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven >= vValue)
			{
				result = true;
			}
			break;
		case 20:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond >= vValue)
			{
				result = true;
			}
			break;
		case 21:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_RT >= vValue)
			{
				result = true;
			}
			break;
		case 22:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Rush >= vValue)
			{
				result = true;
			}
			break;
		case 23:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Play >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 24:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Win >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 25:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit >= vValue)
			{
				result = true;
			}
			break;
		case 26:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR >= vValue)
			{
				result = true;
			}
			break;
		case 27:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven >= vValue)
			{
				result = true;
			}
			break;
		case 28:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond >= vValue)
			{
				result = true;
			}
			break;
		case 29:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Specail >= vValue)
			{
				result = true;
			}
			break;
		case 30:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_SuperSpecail >= vValue)
			{
				result = true;
			}
			break;
		case 31:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Rush >= vValue)
			{
				result = true;
			}
			break;
		case 32:
			// Kinds 32 and 33 ignore vValue. They pass only when all four listed Fruit1 counters
			// (or Fruit2 counters for kind 33) are above zero.
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond > 0)
			{
				result = true;
			}
			break;
		case 33:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond > 0)
			{
				result = true;
			}
			break;
		case 34:
			// Kind 34 compares the sum of the two WuDe win and lose counters with vValue, not
			// either counter alone.
			if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe + GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe >= vValue)
			{
				result = true;
			}
			break;
		case 35:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BankruptCount >= vValue)
			{
				result = true;
			}
			break;
		case 36:
			if (GameInfo.RoleMgr.OD.EffortProperty1.ShowMeMoneyCount >= vValue)
			{
				result = true;
			}
			break;
		case 37:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_Play >= (long)((ulong)vValue))
			{
				result = true;
			}
			break;
		case 38:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_Bomb >= vValue)
			{
				result = true;
			}
			break;
		case 39:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_AccWin >= vValue)
			{
				result = true;
			}
			break;
		case 40:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_AddWinMoney >= vValue)
			{
				result = true;
			}
			break;
		case 41:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_WinCount >= vValue)
			{
				result = true;
			}
			break;
		case 42:
			// Kind 42 compares the sum of the BJ_BlackJack, BJ_Three7 and BJ_FiveCards counters
			// with vValue.
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_BlackJack + GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7 + GameInfo.RoleMgr.OD.EffortProperty1.BJ_FiveCards >= vValue)
			{
				result = true;
			}
			break;
		case 43:
			if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7 >= vValue)
			{
				result = true;
			}
			break;
		case 44:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_Count >= vValue)
			{
				result = true;
			}
			break;
		case 45:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetBanker >= vValue)
			{
				result = true;
			}
			break;
		case 46:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPlayer >= vValue)
			{
				result = true;
			}
			break;
		case 47:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPair >= vValue)
			{
				result = true;
			}
			break;
		case 48:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetSame >= vValue)
			{
				result = true;
			}
			break;
		case 49:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoneyCount >= vValue)
			{
				result = true;
			}
			break;
		case 50:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoney >= vValue)
			{
				result = true;
			}
			break;
		case 51:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_AccCount >= vValue)
			{
				result = true;
			}
			break;
		case 52:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_LoseCount >= vValue)
			{
				result = true;
			}
			break;
		case 53:
			if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Count >= vValue)
			{
				result = true;
			}
			break;
		case 54:
			if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinCount >= vValue)
			{
				result = true;
			}
			break;
		case 55:
			if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinMoney >= vValue)
			{
				result = true;
			}
			break;
		case 57:
			if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Special >= vValue)
			{
				result = true;
			}
			break;
		case 59:
			if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Leopard >= vValue)
			{
				result = true;
			}
			break;
		// Kinds outside the first switch go to a second one. Kinds 1901 to 1906 each ask
		// GameMgr.CheckGame about one fixed game number, kinds 1001 to 1010 pass without reading
		// any counter, and every other value returns false.
		default:
			switch (vConditionKind)
			{
			case 1901:
				if (GameInfo.GameMgr.CheckGame(110))
				{
					result = true;
				}
				break;
			case 1902:
				if (GameInfo.GameMgr.CheckGame(111))
				{
					result = true;
				}
				break;
			case 1903:
				if (GameInfo.GameMgr.CheckGame(112))
				{
					result = true;
				}
				break;
			case 1904:
				if (GameInfo.GameMgr.CheckGame(10))
				{
					result = true;
				}
				break;
			case 1905:
				if (GameInfo.GameMgr.CheckGame(23))
				{
					result = true;
				}
				break;
			case 1906:
				if (GameInfo.GameMgr.CheckGame(12))
				{
					result = true;
				}
				break;
			default:
				if (vConditionKind >= 1001 && vConditionKind <= 1010)
				{
					result = true;
				}
				break;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Reports whether some achievement is earned but its reward not yet taken. It returns true at
	/// the first row whose effort mark is set while the reward mark at the same index is zero. With
	/// no rows, or when a mark array it needs is null, it returns false.
	/// </summary>
	public bool CheckIsNotGetPrize()
	{
		bool result = false;
		for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
		{
			rAchievementData_Load dataByIndex = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
			if (GameInfo.RoleMgr.OD.Effort.EffortMarK == null)
			{
				break;
			}
			if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, (int)dataByIndex.Effort_Mark) != 0)
			{
				// RewardMarK is read only for rows already marked as earned, so its null check is
				// reached only in that case.
				if (GameInfo.RoleMgr.OD.Effort.RewardMarK == null)
				{
					break;
				}
				if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, (int)dataByIndex.Effort_Mark) == 0)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	public void CheckDownloadGameEffort(int vGameType)
	{
	}

	/// <summary>
	/// Sums TotalCount over every main kind built by DoOtherSaveData, which must have run first
	/// because the table is read without a null check. The sum is kept in a ushort, so under
	/// default unchecked arithmetic it wraps past 65535.
	/// </summary>
	public ushort GetTotalEffortNum()
	{
		ushort num = 0;
		for (int i = 0; i < this.mOtherSaveData.Length; i++)
		{
			num += this.mOtherSaveData[i].TotalCount;
		}
		return num;
	}

	/// <summary>
	/// Returns the current progress value behind a condition kind, reading the same counters that
	/// CheckConditionIsReach compares. Kinds 32 and 33 give 1 when all four counters are above zero
	/// and 0 otherwise. Kinds without a case here, including 1001 to 1010 and 1901 to 1906, give 0.
	/// </summary>
	public uint GetNowConditionValue(ushort vConditionKind)
	{
		uint result = 0U;
		int num = 0;
		switch (vConditionKind)
		{
		case 1:
			result = GameInfo.RoleMgr.OD.EffortProperty1.HeadCount;
			break;
		case 2:
		{
			// Kind 2 counts marked achievements exactly as CheckConditionIsReach does, so the
			// count and the threshold test agree.
			for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
			{
				rAchievementData_Load dataByIndex = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
				if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, (int)dataByIndex.Effort_Mark) > 0)
				{
					num++;
				}
			}
			result = (uint)num;
			break;
		}
		case 3:
			result = GameInfo.RoleMgr.OD.EffortProperty1.GoodFriendNum;
			break;
		case 4:
			result = GameInfo.RoleMgr.OD.EffortProperty1.InviteFriendNum;
			break;
		case 5:
			result = GameInfo.RoleMgr.OD.EffortProperty1.MaxGMoney;
			break;
		case 6:
			result = (uint)GameInfo.RoleMgr.Base.LV;
			break;
		case 7:
			result = (uint)GameInfo.RoleMgr.Base.MarketingPoint;
			break;
		case 8:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_Play;
			break;
		case 9:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_Win;
			break;
		case 10:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_Bonus;
			break;
		case 11:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe;
			break;
		case 12:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinCrazyWuDe;
			break;
		case 13:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe;
			break;
		case 14:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseCrazyWuDe;
			break;
		case 15:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Play;
			break;
		case 16:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Win;
			break;
		case 17:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit;
			break;
		case 18:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR;
			break;
		case 19:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven;
			break;
		case 20:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond;
			break;
		case 21:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_RT;
			break;
		case 22:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Rush;
			break;
		case 23:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Play;
			break;
		case 24:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Win;
			break;
		case 25:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit;
			break;
		case 26:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR;
			break;
		case 27:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven;
			break;
		case 28:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond;
			break;
		case 29:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Specail;
			break;
		case 30:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_SuperSpecail;
			break;
		case 31:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Rush;
			break;
		case 32:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond > 0)
			{
				result = 1U;
			}
			else
			{
				result = 0U;
			}
			break;
		case 33:
			if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond > 0)
			{
				result = 1U;
			}
			else
			{
				result = 0U;
			}
			break;
		case 34:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe + (uint)GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe;
			break;
		case 35:
			result = GameInfo.RoleMgr.OD.EffortProperty1.BankruptCount;
			break;
		case 36:
			result = GameInfo.RoleMgr.OD.EffortProperty1.ShowMeMoneyCount;
			break;
		case 37:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_Play;
			break;
		case 38:
			result = GameInfo.RoleMgr.OD.EffortProperty1.BJ_Bomb;
			break;
		case 39:
			result = GameInfo.RoleMgr.OD.EffortProperty1.BJ_AccWin;
			break;
		case 40:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_AddWinMoney;
			break;
		case 41:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_WinCount;
			break;
		case 42:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_BlackJack + (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7 + GameInfo.RoleMgr.OD.EffortProperty1.BJ_FiveCards;
			break;
		case 43:
			result = GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7;
			break;
		case 44:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_Count;
			break;
		case 45:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetBanker;
			break;
		case 46:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPlayer;
			break;
		case 47:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPair;
			break;
		case 48:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetSame;
			break;
		case 49:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoneyCount;
			break;
		case 50:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoney;
			break;
		case 51:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_AccCount;
			break;
		case 52:
			result = GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_LoseCount;
			break;
		case 53:
			result = GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Count;
			break;
		case 54:
			result = GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinCount;
			break;
		case 55:
			result = (uint)GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinMoney;
			break;
		case 57:
			result = GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Special;
			break;
		case 59:
			result = GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Leopard;
			break;
		}
		return result;
	}

	/// <summary>
	/// Sends the claim for one achievement. The payload is only the ID written as a ushort, sent
	/// with the arguments 248 and 1.
	/// </summary>
	private void SendGetAchievement(ushort vID)
	{
		ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
		byteArrayBuffer.WriteUShort(vID);
		GameInfo.NetMgr.SendMessage(248, 1, byteArrayBuffer);
	}

	/// <summary>
	/// Sends a message whose payload is the single int 23, with the arguments 254 and 1.
	/// </summary>
	public void Send_Get_OD_Data()
	{
		ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
		byteArrayBuffer.WriteInt(23);
		GameInfo.NetMgr.SendMessage(254, 1, byteArrayBuffer);
	}

	/// <summary>
	/// Clears the shared GameInfo.AchievementMgr slot even if another instance has registered there
	/// since, and drops the behaviour reference; the grouped table stays on this instance.
	/// </summary>
	public void Free()
	{
		GameInfo.AchievementMgr = null;
		this.mMono = null;
	}

	private bool CheckAchievement(int vNum)
	{
		return false;
	}

	public void Add(int vNum)
	{
	}

	public void Del(int vNum)
	{
	}

	/// <summary>
	/// Behaviour stored by the constructor and cleared by Free.
	/// </summary>
	private MonoBehaviour mMono;

	/// <summary>
	/// Outer array indexed by MainKind - 1. Each element holds TotalCount and a SubData array
	/// indexed by SubKind - 1, whose Data array is indexed by Effort_Sequence - 1 and holds three
	/// prizes per entry.
	/// </summary>
	private rAchievement_OtherSave[] mOtherSaveData;
}
