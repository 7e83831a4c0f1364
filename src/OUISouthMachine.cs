/*
 * Drives the lamps, buttons and animations of a south slot machine's UI. Awake finds every lamp
 * under the main UI node by child path, keeps them in arrays, turns them all off and routes clicks
 * on the N03 node to OnStart. The game then calls the public methods to switch lamps on and off.
 * Timed effects run as coroutines on GameInfo.CoroutineMgr, and the looping ones run until
 * IsTopFlashLoop or IsButterFlyLoop is cleared. Slot must be set before a click arrives or
 * SetStatusLight(1) runs, because both read its Status.
 */
using System.Collections;
using UnityEngine;

public class OUISouthMachine : MonoBehaviour
{
  private TUI_SouthSlot mUI;
  private OSouthSlot mSlot;
  public OSouthSlot Slot
  {
    get { return mSlot; }
    set { SetSlot(value); }
  }
  private GameObject mMainUI = null;

  //Use array to manage all lamp
  private GameObject[] mUI_BetNumber = null;
  private GameObject mUI_Chance = null;
  private GameObject[] mUI_CountLight = null;
  private GameObject[] mUI_StatusLight = null;
  private GameObject mUI_FalshLight = null;
  private GameObject[] mUI_BetButtonReb = null;
  private GameObject[] mUI_BetButtonGreen = null;
  private GameObject[] mUI_ButterFly = null;
  private GameObject mUI_JpButterFly = null;
  private Animation mPrizeAni = null;
  private Animation mBetSlotAni = null;

  private rFlashLight mTopFlash;
  public rFlashLight TopFlash
  {
    get { return mTopFlash; }
    set { SetTopFlash(value); }
  }

  private bool mIsTopFlashLoop = false;
  public bool IsTopFlashLoop
  {
    get { return mIsTopFlashLoop; }
    set { mIsTopFlashLoop = value; }
    }
  private bool mIsButterFlyLoop = false;
  public bool IsButterFlyLoop
  {
    get { return mIsButterFlyLoop; }
    set { mIsButterFlyLoop = value; }
  }
  void Awake()
  {
    //Get UI and check UI objects
    mUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
    mMainUI = mUI.FindChild(Const_South.PATH_UI).gameObject;

    // For example, i = 0 resolves "N04/01" and i = 1 resolves "N04/02".
    mUI_BetNumber = new GameObject[Const_South.MAX_BET];
    for (int i = 0; i < mUI_BetNumber.Length; ++i)
    {
      mUI_BetNumber[i] = mMainUI.transform.Find("N04/" + (i + 1).ToString("D2")).gameObject;
      mUI_BetNumber[i].SetActive(false);
    }

    mUI_Chance = mMainUI.transform.Find("N04/04").gameObject;
    mUI_Chance.SetActive(false);

    mUI_CountLight = new GameObject[Const_South.MAX_BET];
    for (int i = 0; i < mUI_CountLight.Length; ++i)
    {
      mUI_CountLight[i] = mMainUI.transform.Find("N05/" + (i + 1).ToString("D2")).gameObject;
      mUI_CountLight[i].SetActive(false);
    }

    mUI_StatusLight = new GameObject[Const_South.MAX_BET];
    for (int i = 0; i < mUI_StatusLight.Length; ++i)
    {
      mUI_StatusLight[i] = mMainUI.transform.Find("N06/" + (i + 1).ToString("D2")).gameObject;
      mUI_StatusLight[i].SetActive(false);
    }

    mUI_FalshLight = mMainUI.transform.Find("N07").gameObject;
    mUI_FalshLight.SetActive(false);

    mBetSlotAni = mMainUI.transform.Find("N03").GetComponent<Animation>();

    mUI_BetButtonReb = new GameObject[Const_South.MAX_BET];
    for (int i = 0; i < mUI_BetButtonReb.Length; ++i)
    {
      mUI_BetButtonReb[i] = mMainUI.transform.Find("N02/R" + (i + 1).ToString("D2")).gameObject;
      mUI_BetButtonReb[i].SetActive(false);
    }

    mUI_BetButtonGreen = new GameObject[Const_South.MAX_BET];
    for (int i = 0; i < mUI_BetButtonGreen.Length; ++i)
    {
      mUI_BetButtonGreen[i] = mMainUI.transform.Find("N02/G" + (i + 1).ToString("D2")).gameObject;
      mUI_BetButtonGreen[i].SetActive(false);
    }

    // The butterfly row has one more lamp than there are bets, so its names run from "01" to
    // MAX_BET + 1.
    mUI_ButterFly = new GameObject[Const_South.MAX_BET + 1];
    for (int i = 0; i < mUI_ButterFly.Length; ++i)
    {
      mUI_ButterFly[i] = mMainUI.transform.Find("N08/" + (i + 1).ToString("D2")).gameObject;
      mUI_ButterFly[i].SetActive(false);
    }

    mUI_JpButterFly = mMainUI.transform.Find("JPPrize/N_S_SLOT").gameObject;
    mUI_JpButterFly.SetActive(false);

    mPrizeAni = mMainUI.transform.Find("N09").GetComponent<Animation>();

    // Clicks on the N03 node, the same node whose animation PlayBetAnimation plays, are sent to
    // OnStart.
    mUI.OnUIClick(Const_South.PATH_UI + "/N03", OnStart);
  }
	
	void Update()
  {
		
	}

  private void OnStart(object vObject)
  {
    // The START button is passed to the slot only in the STOP or BET state. Clicks in any other
    // state are ignored.
    if (Slot.Status == eSouthStatus.STOP || Slot.Status == eSouthStatus.BET)
      Slot.DoButton(eSouthButton.START);
  }

  /// <summary>
  /// Start butterfly lamps flicking
  /// </summary>
  public void DoButterFlyFlicking()
  {
    GameInfo.CoroutineMgr.StartCoroutine(ButterFlyFlicking());
  }

  /// <summary>
  /// The lamps first light one by one, SEC_FLICKER apart. While IsButterFlyLoop is set they then
  /// blink together, and the jackpot lamp blinks with them when IsReadyJp is set. The flag is read
  /// only at the top of each cycle, so clearing it ends the loop after the current on/off cycle.
  /// The row is then left lit along with the chance lamp.
  /// </summary>
  public IEnumerator ButterFlyFlicking()
  {
    for (int i = 0; i < mUI_ButterFly.Length; i++)
    {
      mUI_ButterFly[i].SetActive(true);
      yield return new WaitForSeconds(Const_South.SEC_FLICKER);
    }
    while (IsButterFlyLoop)
    {
      for (int i = 0; i < mUI_ButterFly.Length; ++i)
        mUI_ButterFly[i].SetActive(true);

      if (mUI.Slot.IsReadyJp)    
          mUI_JpButterFly.SetActive(true);

      yield return new WaitForSeconds(Const_South.SEC_FLICKER2);

      for (int i = 0; i < mUI_ButterFly.Length; ++i)
        mUI_ButterFly[i].SetActive(false);

      if (mUI.Slot.IsReadyJp)
        mUI_JpButterFly.SetActive(false);

      yield return new WaitForSeconds(Const_South.SEC_FLICKER2);
    }

    ButterFlyStatus(true);
  }

  /// <summary>
  /// Sets every butterfly lamp and the chance lamp to the same state. The jackpot butterfly is not
  /// touched.
  /// </summary>
  public void ButterFlyStatus(bool vBool)
  {
    //Set all device
    for (int i = 0; i < mUI_ButterFly.Length; i++)
    {
      mUI_ButterFly[i].SetActive(vBool);
    }

    mUI_Chance.SetActive(vBool);
  }

  /// <summary>
  /// Top flicking lamp
  /// </summary>
  public void TopFlashStatus(bool vBool)
  {
    mUI_FalshLight.SetActive(vBool);
  }

  /// <summary>
  /// Flash once
  /// </summary>
  public void DoTopFlicking()
  {
    GameInfo.CoroutineMgr.StartCoroutine(TopFlickingOnce());
  }

  /// <summary>
  /// Runs one on/off cycle. The trailing wait keeps the coroutine alive for a full period after the
  /// lamp goes dark.
  /// </summary>
  private IEnumerator TopFlickingOnce()
  {
    mUI_FalshLight.SetActive(true);
    yield return new WaitForSeconds(Const_South.SEC_FLICKER);
    mUI_FalshLight.SetActive(false);
    yield return new WaitForSeconds(Const_South.SEC_FLICKER);
  }

  /// <summary>
  /// Loop flicking lamp 
  /// </summary>
  public void DoTopFlickingLoop()
  {
    GameInfo.CoroutineMgr.StartCoroutine(TopFlickingLoop());
  }

  /// <summary>
  /// If IsTopFlashLoop is already false when this starts, the lamp is never lit.
  /// </summary>
  private IEnumerator TopFlickingLoop()
  {
    while (IsTopFlashLoop)
    {
      mUI_FalshLight.SetActive(true);
      yield return new WaitForSeconds(Const_South.SEC_FLICKER2);
      mUI_FalshLight.SetActive(false);
      yield return new WaitForSeconds(Const_South.SEC_FLICKER2);
    }
  }



  /// <summary>
  /// Set machine info
  /// </summary>
  /// <param name="vSlot"></param>
  private void SetSlot(OSouthSlot vSlot)
  {
    mSlot = vSlot;
  }

  //Set top flash
  private void SetTopFlash(rFlashLight vLight)
  {
    mTopFlash.IsLoop = vLight.IsLoop;
    mTopFlash.FlashTime = vLight.FlashTime;
  }

  /// <summary>
  /// Set bet lights
  /// </summary>
  public IEnumerator SetBetNum(int vIndex = 1)
  {
    if (vIndex != 1)
    {
      for (int i = 0; i < mUI_BetNumber.Length; ++i)
      {
        mUI_BetNumber[i].SetActive(true);
        yield return new WaitForSeconds(0.2f);
      }
    }
    else
          mUI_BetNumber[0].SetActive(true);

    SetStatusLight(1);
  }

  public void SetStart()
  {
    GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
  }

  /// <summary>
  /// The green lamps go dark first, then the red lamps light one per 0.1 s.
  /// </summary>
  public IEnumerator SetBetLight()
  {
    for (int i = 0; i < Const_South.MAX_BET; i++)
      mUI_BetButtonGreen[i].SetActive(false);

    for (int i = 0; i < Const_South.MAX_BET; i++)
    {
      mUI_BetButtonReb[i].SetActive(true);
      yield return new WaitForSeconds(0.1f);
    }
  }

  /// <summary>
  /// Set bet buttons light
  /// </summary>
  public void SetStop(int vIndex)
  {
    int index = vIndex - 1;
    mUI_BetButtonGreen[index].SetActive(true);
  }

  /// <summary>
  /// Lighting status lights
  /// </summary>
  public void SetStatusLight(int vIndex)
  {
    // 0 turns off every status lamp. 1 to 3 light lamp vIndex - 1 without turning off the others,
    // and 1 does so only while the slot is in BET. Other values change nothing.
    switch (vIndex)
    {
        case 0:
            for (int i = 0; i < mUI_StatusLight.Length; i++)
              mUI_StatusLight[i].SetActive(false);
            break;
        case 1:
            if (Slot.Status == eSouthStatus.BET)
          mUI_StatusLight[0].SetActive(true);
        break;
        case 2:
            mUI_StatusLight[1].SetActive(true);
        break;
        case 3:
            mUI_StatusLight[2].SetActive(true);
        break;
    }
  }

  /// <summary>
  ///Set bonus count
  /// </summary>
  public void SetBonusCountLight(byte vIndex)
  {
    for (int i = 0; i < mUI_CountLight.Length; i ++)
    {
      if (i < vIndex)
        mUI_CountLight[i].SetActive(true);
      else
        mUI_CountLight[i].SetActive(false);
    }
  }

  /// <summary>
  /// Set prize animation
  /// </summary>
  /// <param name="vIndex"></param>
  public void SetPrizeAnimation(byte vIndex)
  {
    // vIndex is a byte, so the first test only rejects zero.
    if(vIndex <= 0 || vIndex > Const_South.PrizeAnimation.Length)
      return;

    if (mPrizeAni == null)
      return;

    mPrizeAni.Play(Const_South.PrizeAnimation[vIndex]);
  }

  /// <summary>
  /// Set all bet light to off
  /// </summary>
  public void Reset()
  {
    for (int i = 0; i < Const_South.MAX_BET; ++i)
    {
      mUI_BetButtonReb[i].SetActive(false);
      mUI_BetButtonGreen[i].SetActive(false);
    }

    for (int i = 0; i < mUI_BetNumber.Length; ++i)
      mUI_BetNumber[i].SetActive(false);

    SetStatusLight(0);
  }

  public void PlayBetAnimation()
  {
    if (mBetSlotAni != null)
      mBetSlotAni.Play("N03_A");
  }
  /// <summary>
  /// Hides the jackpot butterfly only once the slot is no longer jackpot-ready, and only if it is
  /// currently shown.
  /// </summary>
  public void StopJpButterFly()
  {
    if(!mUI.Slot.IsReadyJp)
      if(mUI_JpButterFly.activeSelf)
        mUI_JpButterFly.SetActive(false);
  }
}
