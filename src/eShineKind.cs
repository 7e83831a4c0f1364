public enum eShineKind
{
    /// <summary>
    /// Shine is 0, the default value.
    /// </summary>
    Shine,//亮化
    Dark //暗化
}
