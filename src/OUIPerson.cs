/*
 * Drives the player profile panel of the user-info UI. Awake finds the labels, VIP badge texture
 * and avatar holder under Container_Person by fixed paths, attaches an OUISymbol for the avatar
 * and wires the buttons. Start then loads the avatar for the stored player ID and shows the
 * phone-binding state. Property setters write into those labels and skip any that are null. The
 * buttons open other screens, copy the ID or log out.
 */
using System.Collections;
using UnityEngine;

public class OUIPerson : MonoBehaviour
{
	private TUI_UserInfo mUI;

	//容器
	private GameObject mContainer_Person;
	//角色name
	private UILabel mName;
	//角色等級
	private UILabel mLevel;
	/// <summary>
	/// mLevel, mLastLoginTime and mDataInfo are never assigned here. The guarded setters do
	/// nothing for them.
	/// </summary>
	private UILabel mGold;
	private UILabel mLastLoginTime;
	private UILabel mGoldBox;
	private rPerson[] mPersonAry;
	//  出頭像的
	private OUISymbol mSymbol;
	private OUIPersonList mPersonList;
	private OUILoading mLoading;
	private ushort mHeadID;
	private int mPlayerID;
	private bool mIsCanChange;
	private ushort mLevelNum;
	private int mGoldNum;
	private double mViewProductNum;
	private byte mVipLevel;
	private UITexture mVipTexture;
	private GameObject mButton_Phone;
	private UILabel mPlayerPhoneNum;
	private UILabel mPlayerIDLabel;
	private UILabel[] mDataInfo;
	private GameObject mBindAccountBtn;

	public OUISymbol Symbol
	{
		get { return mSymbol; }
	}

	public OUIPersonList PersonList
	{
		get { return mPersonList; }
	}

	public rPerson[] PersonAry
	{
		get { return mPersonAry; }
		set { SetPersonAry( value ); }
	}

	public string Name
	{
		set { SetName( value ); }
		get { return mName.text; }
	}

	public ushort Level
	{
		set { SetLevel( value ); }
		get { return mLevelNum; }
	}

	public int GoldNum
	{
		set { SetGold( value ); }
		get { return mGoldNum; }
	}

	public string LastLoginTime
	{
		set { SetLoginTime( value ); }
		get { return mLastLoginTime.text; }
	}

	public string GoldBox
	{
		set { SetGoldBox( value ); }
		get { return mGoldBox.text; }
	}

	public ushort HeadID
	{
		set { SetHeadID( value ); }
		get { return mHeadID; }
	}

	/// <summary>
	/// The setter writes mPlayerIDLabel, found in Awake, so set it after Awake; setting it before
	/// Start also makes Start load that player's avatar.
	/// </summary>
	public int PlayerID
	{
		set { SetPlayerID( value ); }
		get { return mPlayerID; }
	}

	public bool IsCanChange
	{
		set { SetIsCanChange( value ); }
		get { return mIsCanChange; }
	}

	public double ViewProductNum
	{
		set { SetViewProductNum( value ); }
		get { return mViewProductNum; }
	}

	public byte VipLevel
	{
		set { setVipLevel( value ); }
		get { return mVipLevel; }
	}

	private void Awake()
	{
		// The panel's controls live in the UserInfo UI fetched from UIMgr, not under this object,
		// so the lookups below go through it.
		mUI = ( TUI_UserInfo )GameInfo.UIMgr.GetUI( eUI.UserInfo );

		mContainer_Person = mUI.FindChild( "Panel_UserInfo/Panel_Person/Container_Person" );
		mName             = mContainer_Person.transform.Find( "Name/PlayerName/PlayerName" ).GetComponent< UILabel >();
		mGold             = mContainer_Person.transform.Find( "Name/Gold/Gold" ).GetComponent< UILabel >();
		mPlayerIDLabel    = mContainer_Person.transform.Find( "Name/PlayerID/PlayerID" ).GetComponent< UILabel >();
		// The avatar component is added at runtime and gets the UI and game kind before Start
		// loads the picture.
		mSymbol           = mContainer_Person.transform.Find( "Model" ).gameObject.AddComponent< OUISymbol >();
		mSymbol.UI        = mUI;
		mSymbol.GameType  = GameInfo.RoleMgr.GameKind;
		mPlayerPhoneNum   = mContainer_Person.transform.Find( "Name/PhoneNumber/PhoneNumber" ).GetComponent< UILabel >();
		// Phone and gold-box labels start empty until CheckPhoneAuth and GoldBox fill them.
		mPlayerPhoneNum.text   = string.Empty;
        mGoldBox          = mContainer_Person.transform.Find( "Name/GoldBox/GoldBox" ).GetComponent< UILabel >();
		mGoldBox.text     = "";
		mUI.OnUIClick( "Panel_UserInfo/Panel_Person/Container_Person/Button_SetPhoto", Button_SetPhoto );
		mUI.OnUIClick( "Panel_UserInfo/Panel_Person/Container_Person/Button_VipInfo/Button_LevelUp", Button_LevelUp );
		mUI.OnUIClick( "Panel_UserInfo/Panel_Person/Container_Person/Button_VipInfo", Button_VipInfo );
		mUI.OnUIClick( "Panel_UserInfo/Panel_Person/Container_Person/Name/Button_PhoneAut", Button_Phone);
		mUI.OnUIClick( "Panel_UserInfo/Panel_Person/Container_Person/Name/Button_Logout", Button_Logout);
		mUI.OnUIClick( "Panel_UserInfo/Panel_Person/Container_Person/Name/PlayerID/Button_Copy", Button_Copy);
		mBindAccountBtn = mUI.FindChild("Panel_UserInfo/Panel_Person/Container_Person/Name/Button_PhoneAut").gameObject;
		// Stays hidden unless CheckPhoneAuth finds the account unbound.
		mBindAccountBtn.SetActive(false);

		//VIP
		mVipTexture = mContainer_Person.transform.Find( "Button_VipInfo/Frame" ).GetComponent< UITexture >();
	}

	private void Start()
	{
		if ( mSymbol != null )
		{
			// Uses the PlayerID set between Awake and Start, or 0 if none was set.
			mSymbol.LoadHeadPic( mPlayerID );
		}
		CheckPhoneAuth();
	}

	private void Update()
	{
	}

	//===========================

	private bool CheckName( string vName )
	{
		return true;
	}

	private void SetPersonAry( rPerson[] vPersonAry )
	{
	}

	private void SetName( string vName )
	{
		if ( mName != null )
		{
			mName.text = vName;
		}
	}

	private void SetLevel( ushort vLevel )
	{
		if ( mLevel != null )
		{
			mLevel.text = string.Format( "等級：{0}", vLevel );
		}
	}

	private void SetGold( int vGold )
	{
		if ( mGold != null )
		{
			mGold.text = string.Format( "{0}", vGold );
		}
	}

	private void SetLoginTime( string vTime )
	{
		if ( mLastLoginTime != null )
		{
			mLastLoginTime.text = string.Format( "最後上線時間：{0}", vTime );
		}
	}

	private void SetGoldBox( string vGoldBox )
	{
		if ( mGoldBox != null )
		{
			mGoldBox.text = vGoldBox;
		}
	}

	private void SetHeadID( ushort vHeadID )
	{
	}

	private void SetPlayerID( int vPlayerID )
	{
		mPlayerID = vPlayerID;
		mPlayerIDLabel.text = vPlayerID.ToString();
	}

	private void SetViewProductNum( double vNum )
	{
		mViewProductNum = vNum;
		if ( mDataInfo != null )
		{
			mDataInfo[0].text  = vNum.ToString();
		}
	}

	private void setVipLevel( byte vVipLevel )
	{
		mVipLevel = vVipLevel;
		if ( mVipTexture != null )
		{
			// Runs on GameInfo.CoroutineMgr with the level passed by value, so a later VipLevel
			// change starts a separate load.
			GameInfo.CoroutineMgr.StartCoroutine( LoadBage( mVipLevel ) );
		}
	}

	private void SetMonthTime()
	{
	}

	private void SetBMonthTime()
	{
	}

	private void SetIsCanChange( bool vBool )
	{
	}

	private void Button_ChangeName( object vObject )
	{
	}

	private void Button_FixName( object vObject )
	{
	}

	private void Send_FixName( string vName )
	{
	}

	private void Button_SetPhoto( object vObject )
	{
		GameInfo.UIMgr.OpenUI( eUI.Photo );
	}

	private void Button_LevelUp( object vObject )
	{
		// Without phone binding the recharge shop is not opened.
		if ( !Const_Common.CheckPhoneAuth() )
		{
			return;
		}

		rUI_Shop vBuilder = new rUI_Shop( 1, 5 );
		GameInfo.UIMgr.OpenUI< rUI_Shop >( eUI.Recharge, vBuilder );



	}

	private void Button_Logout( object vObject )
	{
		GameInfo.GameMgr.Logout();
	}

	private void Button_Phone( object vObject )
	{
		GameInfo.UIMgr.OpenUI(eUI.Register);
	}

	private void Button_Copy( object vObject )
	{	
		GameInfo.DebugMsg(mPlayerIDLabel.text);
		// Copies only when the clipboard holds something else, so the confirmation bubble shows
		// only on a real change.
		if(UniClipboard.GetText() != mPlayerIDLabel.text)
		{
			UniClipboard.SetText(mPlayerIDLabel.text);
			// The bubble text says the copy is complete and is tinted with the NGUI colour code
			// [FFFF00].
			GameInfo.BubbleMsgMgr.AddMsg("复制完成", "[FFFF00]", 1);
		}
	}

	private void Button_VipInfo( object vObject )
	{
		GameInfo.UIMgr.OpenUI( eUI.VipLevel );
	}
	public void CheckPhoneAuth()
	{
		// Mark index 1 of ForeverMark at 0 means no phone binding, so the bind button is shown and
		// the label reads "not bound"; otherwise it reads "bound".
		if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.ForeverMark, 1)==0)
		{
			mBindAccountBtn.SetActive(true);
			mPlayerPhoneNum.text = "未綁定";

		}
		else
		{
			mPlayerPhoneNum.text = "已綁定";
		}	
	}

	#region 下載

	private IEnumerator LoadBage( int vLevel )
	{
		// Waits for LoadAllBage to finish before asking for this level's texture.
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.HeadPicMgr.LoadAllBage() );
		var tex = ( Texture2D )GameInfo.HeadPicMgr.GetPlayerBage( vLevel );
		if ( tex != null )
		{
			// A missing badge leaves the current texture in place.
			mVipTexture.mainTexture = tex;
		}
	}
	#endregion
}
