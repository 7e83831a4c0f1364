/*
 * Shows one entry of the bet history. `Awake` binds the child labels, and each property setter
 * stores its value and writes formatted text to a label when that label exists. The play
 * description is built by `SetLet` from the team and play kinds already stored, so `TeamKind` and
 * `PlayKind` must be assigned before `Let` for the text to be right.
 */
using UnityEngine;

public class OUISportGameSaveInfo : OUIBaseInfo {

    private TUI_SportGame mUI;

    private UILabel mLbl_ActID;
    private UILabel mLbl_Game;
    private UILabel mLbl_BetMoney;
    private UILabel mLbl_Result;
    private UILabel mLbl_PlayType;
    private UILabel mLbl_Rate;

    private int mActID;
    public int ActID { get { return mActID; } set { SetActID(value); } }

    private string mGame = string.Empty;
    public string Game { get { return mGame; } set { SetGame(value); } }

    private double mRate;
    public double Rate { get { return mRate; } set { SetRate( value ); } }

    private int mBetMoney;
    public int BetMoney { get { return mBetMoney; } set { SetMoney(value); } }

    private int mResult;
    public int Result { get { return mResult; } set { SetResult(value); } }

    /// <summary>
    /// Read-only; the value is produced by `SetPlayType` when `Let` is assigned.
    /// </summary>
    public string PlayType { get { return mPlayType; } } 

    private int mTeamKind;
    public int TeamKind { get { return mTeamKind; } set { SetTeamKind( value ); } }
    private int mPlayKind;
    public int PlayKind { get { return mPlayKind; } set { SetPlayKind(value); } }
    private double mLet;
    public double Let { get { return mLet; } set { SetLet(value); } }

    private string mPlayType = string.Empty;

    protected override void Awake()
    {
        base.Awake();

        mUI = (TUI_SportGame) GameInfo.UIMgr.GetUI( eUI.SportGame );
        mLbl_ActID = transform.Find("ActID").GetComponent<UILabel>();
        mLbl_BetMoney = transform.Find("Money").GetComponent<UILabel>();
        mLbl_Game = transform.Find("Game").GetComponent<UILabel>();
        mLbl_PlayType = transform.Find("PlayType").GetComponent<UILabel>();
        mLbl_Rate = transform.Find("Rate").GetComponent<UILabel>();
        mLbl_Result = transform.Find("Result").GetComponent<UILabel>();
    }

    #region 透過服務器接收資訊作設定

    /// <summary>
    /// 設置物件編號
    /// </summary>
    /// <param name="vIndex"></param>
    protected override void SetIndex( int vIndex )
    {
        // Only forwards to the base class.
        base.SetIndex( vIndex );
    }


    private void SetActID( int vActID )
    {
        mActID = vActID;

        if( mLbl_ActID != null )
        {
            mLbl_ActID.text = mActID.ToString();
        }
    }

    private void SetGame( string vGame )
    {
        // Puts a line break before each "@", so "A@B" displays as "A" over "@B".
        vGame = vGame.Replace( "@","\n@" );
        mGame = vGame;

        if( mLbl_Game != null )
        {
            mLbl_Game.text = mGame;
        }
    }

    private void SetRate( double vRate )
    {
        //無條件捨去
        vRate *= 1000;
        // Truncates to three decimals instead of rounding: 1.9876 → 1987.6 → 1987 → 1.987.
        vRate = System.Math.Floor( vRate );
        vRate = vRate / 1000;

        mRate = vRate;

        if( mLbl_Rate != null )
        {
            mLbl_Rate.text = mRate.ToString("0.000");
        }
    }

    private void SetMoney( int vBetMoney )
    {
        mBetMoney = vBetMoney;

        if( mLbl_BetMoney != null )
        {
            // "{0:0,0}" adds thousands separators, so 1500 becomes "1,500", and zero displays as
            // "00".
            mLbl_BetMoney.text = string.Format("{0:0,0}", mBetMoney);
        }
    }

    private void SetResult( int vResult )
    {
        mResult = vResult;

        string _result = string.Empty;
        // Result codes 0–4 have text; any other value still gets stored but leaves the label
        // empty.
        switch( mResult )
        {
            case 0: _result = "--"; break;
            case 1: _result = "賽事取消"; break;
            case 2: _result = "已入金"; break;
            case 3: _result = "沒中獎"; break;
            case 4: _result = "賽事取消已入金"; break;
        }

        if( mLbl_Result != null )
        {
            mLbl_Result.text = _result;
        }
    }

    private void SetPlayType( int vTeamKind, int vPlayKind, double vLet )
    {
        string _type = string.Empty;

        // Kinds 3 and 4 are formatted like 1 and 2.
        vPlayKind = ChangePlayType( vPlayKind );

        switch( vPlayKind )
        {
            // For team 1 ("主"), a positive let gets a plus sign. For team 2 ("客"), the let is
            // negated first: let 2.5 gives "主\n(+2.5)" and "客\n(-2.5)", and let -1.5 gives
            // "客\n(+1.5)".
            case 1:
                string _score = vLet.ToString();

                if( vTeamKind == 1 )
                {
                    if( vLet > 0 )
                    {
                        _score = "+" + vLet.ToString();
                    }
                    _type = "主\n(" + _score + ")";
                }
                else if( vTeamKind == 2 )
                {
                    vLet = -vLet;
                    if( vLet > 0)
                    {
                        _score = "+" + vLet.ToString();
                    }
                    else
                    {
                        _score = vLet.ToString();
                    }
                    _type = "客\n(" + _score + ")";
                }
                break;

            // For over/under, team 1 reads "大" and team 2 reads "小", both with the let value
            // unsigned-adjusted: let 210.5 gives "大\n(210.5)".
            case 2:
                if( vTeamKind == 1 )
                {
                    _type = "大\n(" + vLet.ToString() + ")";
                }
                else if( vTeamKind == 2 )
                {
                    _type = "小\n(" + vLet.ToString() + ")";
                }
                break;
        }

        // Any other team kind or play kind leaves the description empty.
        mPlayType = _type;
        if( mLbl_PlayType != null )
        {
            mLbl_PlayType.text = mPlayType;
        }
    }

    private int ChangePlayType( int vPlayType )
    {
        int _type = vPlayType;
        switch( _type )
        {
            case 3 : _type = 1; break;
            case 4 : _type = 2; break;
        }

        return _type;
    }

    /// <summary>
    /// 設置隊伍種類
    /// </summary>
    /// <param name="vTeamKind"></param>
    private void SetTeamKind( int vTeamKind )
    {
        mTeamKind = vTeamKind;
    }
    /// <summary>
    /// 設置玩法
    /// </summary>
    /// <param name="vPlayKind"></param>
    private void SetPlayKind( int vPlayKind )
    {
        mPlayKind = vPlayKind;
    }
    /// <summary>
    /// 設置玩法數值
    /// </summary>
    /// <param name="vLet"></param>
    private void SetLet( double vLet )
    {
        mLet = vLet;
        // Uses the team and play kinds stored at this moment; changing them afterwards does not
        // rebuild the text.
        SetPlayType( mTeamKind, mPlayKind, vLet );
    }

    #endregion
}
