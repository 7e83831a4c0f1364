/// <summary>
/// Widgets of one row of the myth rank board.
/// </summary>
public struct rMythRankObj
{
	public UISprite Background;
	public UISprite CrownPic;
	public UILabel RankNum;
	public UITexture HeadPic;
	public UISprite FramePic;
	public UILabel Name;
	public UILabel Score;
	public UILabel GetCoin;
	public UISprite LastHitPic;
}
