/// <summary>
/// Columns of the dirty-word table; Data_DirtyWord.GetDirtyWord serves Word1..Word10, so eMAX is 10.
/// </summary>
public enum EDirtyWordFilterColumn
{
    eMAX = 10,
}
