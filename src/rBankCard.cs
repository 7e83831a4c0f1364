using UnityEngine;

/// <summary>
/// The red dog banker's three cards and the 3D card the player squeezes open.
/// </summary>
public class rBankCard
{
	public UITexture[] CardTex;
	public byte[] Number;
	public byte[] CardColor;
	public byte MoveKind;
	public GameObject LookCardBase;
	public GameObject LookCardBackground;
	public SkinnedMeshRenderer LookCardMesh;
	public Animation LookCardAni;
	public AnimationState LookCardAniState;
	public bool IsPress;
	public bool IsOpen;
	public Vector3 LastMousePos;

	public rBankCard()
	{
		CardTex = new UITexture[3];
		Number = new byte[3];
		CardColor = new byte[3];
	}
}
