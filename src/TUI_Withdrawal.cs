/*
 * Runs the withdrawal screen: it loads the withdrawal panel, finds its inputs and buttons, and
 * moves cash out of the player's safe box through server messages. BuildUI must run first. It
 * fills the field references, asks the web endpoint for any saved bank card, and then picks which
 * password sub-panel to show. Button handlers check the input and either send a binary message
 * through NetMgr or start a web request coroutine. The matching Rcv_ handlers read the server's
 * reply and update RoleMgr and the visible fields. The mTempPassword field carries a submitted
 * password until the server confirms it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using LanmeLor.Memory;

/// <summary>
/// class TUI_Withdrawal
/// </summary>
public class TUI_Withdrawal : TUI_Base
{
	// Link
	GameObject mPanel_Withdrawal = null;
	GameObject mPanel_BindBanker = null;
	GameObject mPanel_Password = null;
	GameObject mPanel_InputPassword = null;
	GameObject mPanel_InitPassword = null;
	GameObject mPanel_ChoiceAdd = null;

	UISlider mSlider = null;
	UIInput mBankMoney;
	UIInput mWithdrawalInput;
	UIInput mNowMoneyInput;
	UIInput mBankerCardName;
	UIInput mBanker;
	UIInput mBanker2;
	UIInput mAddress;
	UIInput mAddress2;
	UIInput mBankerNum;
	UIInput mInitAgaginValue;
	UIInput mInitPasswordValue;
	UIInput mInputPasswordValue;
	UIInput mBindBankerNumData;

	/// <summary>
	/// Holds the password that was last submitted. It is copied into RoleMgr.BoxPassword only when
	/// Rcv_InitPassword or Rcv_InputPassword gets a success result, so it must be set before the
	/// message is sent.
	/// </summary>
	string mTempPassword = string.Empty;
	/// <summary>
	/// Placeholder text for the password inputs. CheckPassword, Button_Input and UpdateInput
	/// compare field values with it to tell an untouched field from one the user has typed in.
	/// </summary>
	string minitPassword = "6-12位英文数字/数字";
	/// <summary>
	/// Stays at -1 until Button_Input stores the index (0 to 2) of the password field it cleared.
	/// </summary>
	int mSelectIndex = -1;
	/// <summary>
	/// Placeholder labels for the bind-bank form. Index 0 is the holder name, 1 the bank, 2 the
	/// branch, 3 and 4 the two address parts, and 5 the card number, as BuildUI assigns them.
	/// </summary>
	string[] ary_BindBankDefString = new string[6] { "开户真实姓名", "请输入开户银行", "请输入开户行支行", "请输入省名", "请输入市名", "请输入银行卡帐号" };
	/// <summary>
	/// Quick-add amounts. Entry i is wired to the button named Button_amount_(i+1), so there must
	/// be five such buttons in the prefab.
	/// </summary>
	int[] ary_AddNumber = new int[5] { 100, 500, 1000, 3000, 5000 };


	/// <summary>
	/// Constructor
	/// </summary>
	public TUI_Withdrawal( TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank ) :
		base( vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank )
	{
		// The constructor only clears the cached widget references. BuildUI fills them once the
		// panel asset is loaded.
		mPanel_Withdrawal = null;
		mPanel_BindBanker = null;
		mSlider = null;
		mBanker = null;
		mBanker2 = null;
		mBankerCardName = null;
		mBankerNum = null;

		mPanel_Password = null;
		mPanel_InputPassword = null;
		mPanel_InitPassword = null;
		mInitAgaginValue = null;
		mInitPasswordValue = null;
		mInputPasswordValue = null;
		mNowMoneyInput = null;
		mWithdrawalInput = null;
		mBindBankerNumData = null;
		mPanel_ChoiceAdd = null;
		mBankMoney = null;

	}

	#region Base

	/// <summary>
	/// Clear Instance
	/// </summary>
	public override void CloseUI()
	{
		// Drops every cached widget reference before the base class tears the UI down, so no
		// handler keeps pointing at destroyed objects.
		mPanel_Withdrawal = null;
		mPanel_BindBanker = null;
		mSlider = null;
		mBanker = null;
		mBanker2 = null;
		mBankerCardName = null;
		mBankerNum = null;

		mPanel_Password = null;
		mPanel_InputPassword = null;
		mPanel_InitPassword = null;
		mInitAgaginValue = null;
		mInitPasswordValue = null;
		mInputPasswordValue = null;
		mNowMoneyInput = null;
		mWithdrawalInput = null;
		mBindBankerNumData = null;
		mPanel_ChoiceAdd = null;
		mBankMoney = null;
		base.CloseUI();
	}

	/// <summary>
	/// Build UI
	/// </summary>
	public override IEnumerator BuildUI<T>( TShell vShell, T vValue )
	{
		mShell = vShell;
		rUI_Shop lShopData = (rUI_Shop)(object)vValue;

		// The loading indicator shown here is hidden at the end of this coroutine, on both the
		// success path and the null-panel path.
		mUIMgr.ShowLoading( mShell, true );

		//----获取面板
		TResObject lResObject = new TResObject();

		// The mask is created and awaited before the panel bundle is loaded.
		yield return GameInfo.CoroutineMgr.StartCoroutine( CreateMask() );

		string lAB = Const_Common.GetLobbyBundle( eBundleKind.None );                               // Get Lobby AB path
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( lAB, "Panel_Withdrawal", lResObject, false, true ) ); // Check Lobby AB
																																			  //----
		mPanel_Withdrawal = lResObject.Obj as GameObject;
		// If the bundle gives no GameObject, the whole lookup and wiring step is skipped. The
		// method still sets the event mask, hides the loading indicator and disposes the resource.
		if( mPanel_Withdrawal != null )
		{
			AddToBone( mPanel_Withdrawal, "", eBone.Orginal );
			//----Panel_Withdrawal
			mSlider = FindChild( "Panel_Withdrawal/Slider" ).GetComponent<UISlider>();
			mSlider.value = 0f;

			mPanel_BindBanker = FindChild( "Panel_Withdrawal/Panel_BindBanker" ).gameObject;
			mBanker = FindChild( "Panel_Withdrawal/Panel_BindBanker/Banker/BankerInput" ).GetComponent<UIInput>();
			mBanker.transform.Find( "Label" ).GetComponent<UILabel>().text = ary_BindBankDefString[1];
			mBanker2 = FindChild( "Panel_Withdrawal/Panel_BindBanker/Banker/BankerInput2" ).GetComponent<UIInput>();
			mBanker2.transform.Find( "Label" ).GetComponent<UILabel>().text = ary_BindBankDefString[2];
			mAddress = FindChild( "Panel_Withdrawal/Panel_BindBanker/Address/AddressInput" ).GetComponent<UIInput>();
			mAddress.transform.Find( "Label" ).GetComponent<UILabel>().text = ary_BindBankDefString[3];
			mAddress2 = FindChild( "Panel_Withdrawal/Panel_BindBanker/Address/AddressInput2" ).GetComponent<UIInput>();
			mAddress2.transform.Find( "Label" ).GetComponent<UILabel>().text = ary_BindBankDefString[4];

			mBankerCardName = FindChild( "Panel_Withdrawal/Panel_BindBanker/BankerCardName/NameInput" ).GetComponent<UIInput>();
			mBankerCardName.transform.Find( "Label" ).GetComponent<UILabel>().text = ary_BindBankDefString[0];
			mBankerNum = FindChild( "Panel_Withdrawal/Panel_BindBanker/BankerNum/BankerNumInput" ).GetComponent<UIInput>();
			mBankerNum.transform.Find( "Label" ).GetComponent<UILabel>().text = ary_BindBankDefString[5];


			mBindBankerNumData = FindChild( "Panel_Withdrawal/BankData/Input" ).GetComponent<UIInput>();
			mBindBankerNumData.transform.Find( "Label" ).GetComponent<UILabel>().text = "当前尚未绑定银行卡";



			mNowMoneyInput = FindChild( "Panel_Withdrawal/NowMoney/Input" ).GetComponent<UIInput>();
			// Shows the safe-box balance cached in RoleMgr. Rcv_InputPassword and Rcv_Withdrawal
			// later overwrite it with the server's value.
			mNowMoneyInput.value = GameInfo.RoleMgr.BoxMoney.ToString();

            mBankMoney = FindChild("Panel_Withdrawal/BankMoney/Input").GetComponent<UIInput>();
            mBankMoney.value = "0";
            
            mWithdrawalInput = FindChild( "Panel_Withdrawal/Withdrawal/Input" ).GetComponent<UIInput>();
			mWithdrawalInput.transform.Find( "Label" ).GetComponent<UILabel>().text = "";
			//----
			//----Panel_Password
			mPanel_Password = FindChild( "Panel_Withdrawal/Panel_Password" ).gameObject;
			mPanel_InputPassword = FindChild( "Panel_Withdrawal/Panel_Password/InputPassword" ).gameObject;
			mPanel_InitPassword = FindChild( "Panel_Withdrawal/Panel_Password/InitPassword" ).gameObject;

			mInitAgaginValue = FindChild( "Panel_Withdrawal/Panel_Password/InitPassword/Password1/Input" ).GetComponent<UIInput>();
			mInitAgaginValue.transform.Find( "Label" ).GetComponent<UILabel>().text = minitPassword;
			mInitPasswordValue = FindChild( "Panel_Withdrawal/Panel_Password/InitPassword/Password0/Input" ).GetComponent<UIInput>();
			mInitPasswordValue.transform.Find( "Label" ).GetComponent<UILabel>().text = minitPassword;
			mInputPasswordValue = FindChild( "Panel_Withdrawal/Panel_Password/InputPassword/Password0/Input" ).GetComponent<UIInput>();
			mInputPasswordValue.transform.Find( "Label" ).GetComponent<UILabel>().text = minitPassword;
			//----

			mPanel_BindBanker.SetActive( false );
			//----Button
			OnUIClick( "Panel_Withdrawal/Button_Back", Button_Close, (byte)0 );
			OnUIClick( "Panel_Withdrawal/Button_Max", Button_Max );
			OnUIClick( "Panel_Withdrawal/Button_Bind", Button_Bind );
			OnUIClick( "Panel_Withdrawal/Button_Confirm", Button_Confirm );
			OnUIClick( "Panel_Withdrawal/Button_Clear", Button_Clear );
			OnUIClick( "Panel_Withdrawal/Panel_BindBanker/Button_Exit", Button_CloseBindBanker );
			OnUIClick( "Panel_Withdrawal/Panel_BindBanker/Button_Submit", Button_BindBankerSubmit );
			OnUIClick( "Panel_Withdrawal/Withdrawal/Button_Hint", Button_Hint );

			OnUIClick( "Panel_Withdrawal/Panel_Password/InitPassword/Button_Cancel", Button_Close );
			OnUIClick( "Panel_Withdrawal/Panel_Password/InputPassword/Button_Cancel", Button_Close );
			OnUIClick( "Panel_Withdrawal/Panel_Password/InitPassword/Button_Submit", Button_InitPasswordSubmit );
			OnUIClick( "Panel_Withdrawal/Panel_Password/InputPassword/Button_Submit", Button_InputPasswordSubmit );

			// Wires each quick-add button to Button_AddAmount with its amount as the argument and
			// labels it with that amount. For example, i = 2 gives Button_amount_3, which adds
			// 1000.
			for( int i = 0; i < ary_AddNumber.Length; i++ )
			{
				OnUIClick( "Panel_Withdrawal/Withdrawal/Button_amount_" + ( i + 1 ), Button_AddAmount, ary_AddNumber[i] );
				FindChild( "Panel_Withdrawal/Withdrawal/Button_amount_" + ( i + 1 ) + "/Label" ).GetComponent<UILabel>().text = ary_AddNumber[i] + "元";
			}
			//----

			//----CheckPassword
			yield return GameInfo.CoroutineMgr.StartCoroutine( CheckBindBanker( false ) );

			// Picks a password sub-panel. If no password has been set, type 1 hides the login
			// panel and leaves the set-password panel showing. If a password is set but not yet
			// entered, type 2 hides the set-password panel and leaves the login panel. If it is
			// already entered, type 0 hides the whole password panel.
			if( !Const_Common.CheckIsPasswordInit() )
			{
				SetPanelPassword( 1 );
			}
			else if( !GameInfo.RoleMgr.IsInputBoxPassword )
			{
				SetPanelPassword( 2 );
			}
			else
			{
				SetPanelPassword( 0 );
			}
			//----
		}

		SetEventMask( mPanel_Withdrawal );
		SetDepth( mShell );

		mUIMgr.HideLoading( mShell );
		lResObject.Dispose();
	}

	private void Button_AddAmount( object vObject )
	{
		// Adds a quick amount to the current input. Text that does not parse, including an empty
		// field, counts as 0. If the sum reaches 50000 the addition is undone. For example, 49500
		// plus 500 gives 50000, so the field stays at 49500.
		int lAmount = (int)vObject;

		int lResult = 0;

		try
		{
			lResult = int.Parse( mWithdrawalInput.value );
		}
		catch
		{
			lResult = 0;
		}

		lResult = lResult + lAmount;
		if( lResult >= 50000 )
		{
			lResult -= lAmount;
		}

		mWithdrawalInput.value = lResult.ToString();
	}


	/// <summary>
	/// Clear
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Clear( object vObject )
	{
		mWithdrawalInput.value = string.Empty;
	}

	private void Button_Close( object vObject )
	{
		mUIMgr.CloseUI( mUI );
	}

	private void Button_Max( object vObject )
	{
		// Fills in 49900, the largest multiple of 100 that Button_AddAmount would also accept,
		// since that method rejects any sum of 50000 or more.
		mWithdrawalInput.value = 49900.ToString();
	}
	private void Button_Hint( object vObject )
	{
		// Shows a static message box with the withdrawal rules. It has an empty title and no
		// callback.
		mUIMgr.OpenUI<rUI_Msg>( eUI.Msg, new rUI_Msg( "", "1.提现请求成功后，3-10分钟到帐，可以在＂兑换纪录＂中查看进度。\n2.提现金额必须为100的整数倍，如100、200、500。\n3.只能提领保险箱中的金币，无法提领身上携带的金币。\n4.每天可兑换两次，每次提领将收取提现金额1%的手续费。\n5.当前提现限额范围是300~49999。",
		null
		) );
	}

	private void Button_Confirm( object vObject )
	{
		// Refuses to send a withdrawal while Const_Common reports that no bank card is bound.
		if( !Const_Common.CheckBindBanker() )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "银行卡尚未绑定", "[FFFF00]", 1.0f );
			return;
		}

		int lInput;
		// Input that does not parse is dropped without any message.
		if( !int.TryParse( mWithdrawalInput.value, out lInput ) )
		{
			return;
		}

		ByteArrayBuffer lBuffer = new ByteArrayBuffer();

		// Message layout: the length of the stored box password as one byte, then the password
		// string, then the amount as an int. The reply is handled by Rcv_Withdrawal.
		lBuffer.WriteByte( (byte)GameInfo.RoleMgr.BoxPassword.Length );
		lBuffer.WriteString( GameInfo.RoleMgr.BoxPassword );
		lBuffer.WriteInt( lInput );

		GameInfo.NetMgr.SendMessage( (byte)254, (byte)10, lBuffer );
	}

	private void Finish()
	{
		EventDelegate.Remove( mWithdrawalInput.onChange, changeSlider );
		try
		{
			EventDelegate.Add( mWithdrawalInput.onChange, changeSlider );
		}
		catch
		{

		}
	}

	private void changeSlider()
	{
		EventDelegate.Remove( mSlider.onChange, Finish );
		EventDelegate.Add( mSlider.onChange, Finish );
	}


	/// <summary>
	/// Bind Banker
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_CloseBindBanker( object vObject )
	{
		mPanel_BindBanker.SetActive( false );
	}

	private void Button_Bind( object vObject )
	{
		// If bit 1 of the account's ForeverMark is 0, the Register UI opens instead of the bind
		// form.
		if( Tools.Get_ArrayMark( GameInfo.RoleMgr.Base.ForeverMark, 1 ) == 0 )
		{
			GameInfo.UIMgr.OpenUI( eUI.Register );
			return;
		}

		GameInfo.CoroutineMgr.StartCoroutine( CheckBindBanker( true ) );
	}

	private void Button_BindBankerSubmit( object zObject )
	{
		// Validation shows its own bubble message on failure, so the handler only has to return.
		if( !CheckBindBankerData() )
		{
			return;
		}

		GameInfo.CoroutineMgr.StartCoroutine( SendBindBanek() );
	}

	private IEnumerator CheckBindBanker( bool vShowPanel )
	{
		TResObject lResObject = new TResObject();

		// Uses the same endpoint as SendBindBanek with Action=GetData. The nickname, bank, holder
		// name and card number are left empty, and only the branch and the two address fields
		// carry the current input values.
		string lStr = string.Format( "http://{0}/CAdmin/slotapi/playerbindbanker.aspx" +
			"?PlayerID={1}" +
			"&NickName={2}" +
			"&Banker={3}" +
			"&BankerName={4}" +
			"&BankerNum={5}" +
			"&Action={6}" +
			"&Banker2={7}" +
			"&Address={8}" +
			"&Address2={9}",
			GameInfo.GameMgr.GetWebServerIP(),
			GameInfo.RoleMgr.PlayerID,
			"",
			"",
			"",
			"",
			"GetData" ,
			System.Uri.EscapeDataString( mBanker2.value ),
			System.Uri.EscapeDataString( mAddress.value ),
			System.Uri.EscapeDataString( mAddress2.value )
			);

		yield return GameInfo.CoroutineMgr.StartCoroutine( Tools.Poster( lStr, lResObject ) );

		if( !lResObject.IsErr )
		{
			// When the server reports saved data, this fills in the holder name and the
			// card-number summary. It also disables the name input's BoxCollider, so that field
			// stops receiving clicks.
			rPlayerBindBanker lData = Tools.DeserializeObject<rPlayerBindBanker>( lResObject.Text );

			if( lData.HaveData )
			{
				mBankerCardName.value = lData.BankerName;
				mBindBankerNumData.value = lData.BankerNum;
				mBankerCardName.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}

		// The form is opened whenever it was asked for, even if the request failed or returned no
		// data.
		if( vShowPanel )
		{
			mPanel_BindBanker.SetActive( true );
		}
	}

	private IEnumerator SendBindBanek()
	{
		TResObject lResObject = new TResObject();

		string lName = mBankerCardName.value;
		// The bank and branch inputs are joined into one string for the Banker parameter. The
		// branch is also sent on its own as Banker2.
		string lBanker2 = mBanker.value + mBanker2.value;
		string lBankerNum;

		lBankerNum = mBankerNum.value;


		string lPlayerID = GameInfo.RoleMgr.PlayerID.ToString();
		string lNickName = GameInfo.RoleMgr.NickName;

		string lStr = string.Format( "http://{0}/CAdmin/slotapi/playerbindbanker.aspx" +
			"?PlayerID={1}" +
			"&NickName={2}" +
			"&Banker={3}" +
			"&BankerName={4}" +
			"&BankerNum={5}" +
			"&Action={6}"+
			"&Banker2={7}"+
			"&Address={8}"+
			"&Address2={9}",
			GameInfo.GameMgr.GetWebServerIP(),
			lPlayerID,
			System.Uri.EscapeDataString( lNickName ),
			System.Uri.EscapeDataString( lBanker2 ),
			System.Uri.EscapeDataString( lName ),
			System.Uri.EscapeDataString( lBankerNum ),
			"ADD",
			System.Uri.EscapeDataString( mBanker2.value ),
			System.Uri.EscapeDataString( mAddress.value ),
			System.Uri.EscapeDataString( mAddress2.value )
			);

		yield return GameInfo.CoroutineMgr.StartCoroutine( Tools.Poster( lStr, lResObject ) );

		if( !lResObject.IsErr )
		{
			string lMsg = lResObject.Text;

			// The reply body is a status code. "0" is success: it shows the card number in the
			// summary field and closes the form. "1" and "2" show their own messages, and anything
			// else shows a generic error. A transport error shows nothing.
			switch( lMsg )
			{
				case "0":
					mBindBankerNumData.value = lBankerNum;
					GameInfo.BubbleMsgMgr.AddMsg( "綁定成功", "[FFFF00]", 1.0f );
					mPanel_BindBanker.SetActive( false );
					break;

				case "1":
					GameInfo.BubbleMsgMgr.AddMsg( "參數錯誤", "[FFFF00]", 1.0f );
					break;

				case "2":
					GameInfo.BubbleMsgMgr.AddMsg( "數值錯誤", "[FFFF00]", 1.0f );
					break;

				default:
					GameInfo.BubbleMsgMgr.AddMsg( "錯誤", "[FFFF00]", 1.0f );
					break;
			}
		}

	}

	private bool CheckBindBankerData()
	{
		// Checks the required fields in order and stops at the first empty one: holder name, bank,
		// branch, card number. The two address fields are not checked.
		if( mBankerCardName.value == "" )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "收款人姓名为空", "[FFFF00]", 1.0f );
			return false;
		}

		if( mBanker.value == "" )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "开户银行为空", "[FFFF00]", 1.0f );
			return false;
		}

		if( mBanker2.value == "" )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "分支行为空", "[FFFF00]", 1.0f );
			return false;
		}


		if( mBankerNum.value == "" )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "银行卡帐号为空", "[FFFF00]", 1.0f );
			return false;
		}

		return true;
	}

	private void SetPanelPassword( byte vType )
	{
		// Hides one panel per type (0 is the whole password panel, 1 the login sub-panel, 2 the
		// set-password sub-panel). Any other value changes nothing.
		switch( vType )
		{
			case 0:
				mPanel_Password.SetActive( false );
				break;

			case 1:
				mPanel_InputPassword.SetActive( false );
				break;

			case 2:
				mPanel_InitPassword.SetActive( false );
				break;
		}
	}


	private void Button_InitPasswordSubmit( object vOjbect )
	{
		int lCount = 0;

		if( mInitAgaginValue == null )
		{
			return;
		}

		// Both entries must pass CheckPassword and then match exactly before anything is sent.
		// Each failure shows its own bubble message.
		if( !CheckPassword( mInitAgaginValue.value ) )
		{
			return;
		}

		//----InitPassword
		if( mInitPasswordValue == null )
		{
			return;
		}

		if( !CheckPassword( mInitPasswordValue.value ) )
		{
			return;
		}

		if( string.Compare( mInitPasswordValue.value, mInitAgaginValue.value ) != 0 )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "两次密码输入不正确", "[FFFF00]", 1.0f );
			return;
		}
		string lInputPassword = mInitPasswordValue.value;
		lCount = lInputPassword.Length;
		// Saved so that Rcv_InitPassword can store it once the server accepts it.
		mTempPassword = lInputPassword;
		//----

		ByteArrayBuffer lBuffer = new ByteArrayBuffer();

		// Message layout: the password length as one byte, then the string. Opcode 5 is answered
		// by Rcv_InitPassword.
		lBuffer.WriteByte( (byte)lCount );
		lBuffer.WriteString( lInputPassword );

		GameInfo.NetMgr.SendMessage( (byte)254, (byte)5, lBuffer );
	}



	/// <summary>
	/// Update
	/// </summary>
	public override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// 登入密碼
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_InputPasswordSubmit( object vObject )
	{
		if( mInputPasswordValue == null )
		{
			return;
		}

		if( !CheckPassword( mInputPasswordValue.value ) )
		{
			return;
		}

		if( mInputPasswordValue.value.Length == 0 )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "请输入密码", "[FFFF00]", 1.0f );
			return;
		}

		int lCount = 0;
		string lInputPassword = mInputPasswordValue.value;
		lCount = lInputPassword.Length;
		// Kept until Rcv_InputPassword confirms it. Opcode 6 uses the same length-and-string
		// layout as password setup.
		mTempPassword = lInputPassword;

		ByteArrayBuffer lBuffer = new ByteArrayBuffer();

		lBuffer.WriteByte( (byte)lCount );
		lBuffer.WriteString( lInputPassword );

		GameInfo.NetMgr.SendMessage( (byte)254, (byte)6, lBuffer );
	}


	/// <summary>
	/// 提領完成
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_Withdrawal( ByteArrayBuffer vMsg )
	{
		// The result byte is read first. Only on 0 does the new safe-box balance follow as an int.
		// It resets the slider and confirms the request. Any other result is ignored.
		byte lResult = vMsg.ReadByte();
		if( lResult == 0 )
		{
			GameInfo.RoleMgr.BoxMoney = vMsg.ReadInt();
			mNowMoneyInput.value = GameInfo.RoleMgr.BoxMoney.ToString();
			mSlider.value = 0;

			GameInfo.BubbleMsgMgr.AddMsg( "提领申请已提出", "[FFFF00]", 1.0f );
		}
	}

	/// <summary>
	/// 設定密碼
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_InitPassword( ByteArrayBuffer vMsg )
	{
		//----回應
		byte lResult = vMsg.ReadByte();
		// Only result 0 is handled. It marks the box password as entered, stores mTempPassword as
		// the box password, and hides the password panel.
		switch( lResult )
		{
			case 0:
				GameInfo.BubbleMsgMgr.AddMsg( "密码设定成功", "[FFFF00]", 1.0f );

				if( !GameInfo.RoleMgr.IsInputBoxPassword )
				{
					GameInfo.RoleMgr.IsInputBoxPassword = true;
				}
				GameInfo.RoleMgr.BoxPassword = mTempPassword;
				SetPanelPassword( 0 );
				break;
		}
		//----
	}

	/// <summary>
	/// 登入密碼
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_InputPassword( ByteArrayBuffer vMsg )
	{
		byte lResult = vMsg.ReadByte();

		// On success the reply also carries the safe-box balance, which updates both RoleMgr and
		// the displayed field. On any other result, the panel stays open and an error bubble is
		// shown.
		if( lResult == 0 )
		{
			if( !GameInfo.RoleMgr.IsInputBoxPassword )
			{
				GameInfo.RoleMgr.IsInputBoxPassword = true;
			}
			GameInfo.RoleMgr.BoxPassword = mTempPassword;
			GameInfo.RoleMgr.BoxMoney = vMsg.ReadInt();
			mNowMoneyInput.value = GameInfo.RoleMgr.BoxMoney.ToString();

			SetPanelPassword( 0 );
		}
		else
		{
			GameInfo.BubbleMsgMgr.AddMsg( "密码错误", "[FFFF00]", 1.0f );
		}
	}


	private void Button_Input( object vObject )
	{
		// Clears the field at this index only while it still shows the placeholder, so text the
		// user typed is never erased.
		int lIndex = (int)vObject;
		if( GetInputValue( lIndex ) != minitPassword )
		{
			return;
		}

		mSelectIndex = lIndex;

		switch( lIndex )
		{
			case 0:
				mInitPasswordValue.value = string.Empty;
				break;

			case 1:
				mInitAgaginValue.value = string.Empty;
				break;

			case 2:
				mInputPasswordValue.value = string.Empty;
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Check Password
	/// </summary>
	/// <param name="zStr"></param>
	/// <returns></returns>
	private bool CheckPassword( string zStr )
	{
		// Rejects a field still showing the placeholder. The length, as measured by
		// Tools.GetStringLength, must be between 5 and 12 inclusive.
		if( zStr == minitPassword )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "请输入密码", "[FFFF00]", 1.0f );
			return false;
		}

		if( Tools.GetStringLength( zStr ) < 5 || Tools.GetStringLength( zStr ) > 12 )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "密码長度不正确", "[FFFF00]", 1.0f );
			return false;
		}

		return true;
	}

	private void UpdatePassword()
	{
		// Refreshes the placeholder colour and text on all three password inputs, in the order
		// login, repeat, first entry.
		UpdateInput( mInputPasswordValue );
		UpdateInput( mInitAgaginValue );
		UpdateInput( mInitPasswordValue );
	}

	private void UpdateInput( UIInput zInput )
	{
		if( zInput == null )
		{
			return;
		}

		// A field showing the placeholder is drawn in gray, and any other text in white. If the
		// Label child is missing, the method returns early and skips the refill step below.
		if( zInput.value == minitPassword )
		{
			zInput.activeTextColor = Color.gray;
			try
			{
				zInput.transform.Find( "Label" ).GetComponent<UILabel>().color = Color.gray;
			}
			catch
			{
				return;
			}
		}
		else
		{
			zInput.activeTextColor = Color.white;
		}

		// An empty field that does not have focus gets the placeholder back. A focused empty field
		// stays empty so the user can type.
		if( zInput.value == string.Empty && !zInput.isSelected )
		{
			zInput.value = minitPassword;
		}
	}

	private string GetInputValue( int vIndex )
	{
		string lInputPassword = string.Empty;

		// Index 0 is the first set-password entry, 1 the repeat entry, and 2 the login entry. Any
		// other index returns an empty string.
		switch( vIndex )
		{
			case 0:
				lInputPassword = mInitPasswordValue.value;
				break;

			case 1:
				lInputPassword = mInitAgaginValue.value;
				break;

			case 2:
				lInputPassword = mInputPasswordValue.value;
				break;

			default:
				break;
		}
		return lInputPassword;
	}

	#endregion Function

}
