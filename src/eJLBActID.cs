/// <summary>
/// Activity numbers (rActivity's activity number); nothing fixes them, numbered from 0.
/// </summary>
public enum eJLBActID
{
    AID_VipAct1 = 0,
}
