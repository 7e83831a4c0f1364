/// <summary>
/// Two values: none is zero and the default, and jump is one.
/// </summary>
public enum eShowGetMoney
{
    none,
    jump
}
