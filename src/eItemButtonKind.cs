/// <summary>
/// Four sequential values: None is zero, Game one, Limite two and Other three.
/// </summary>
public enum eItemButtonKind
{
    None,
    Game,
    Limite, 
    Other
}
