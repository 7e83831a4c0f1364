/// <summary>
/// Main message numbers of the select screen; the slot lobby group 14.
/// </summary>
public enum ProtocolMes_M
{
    ePROTOCOLMES_SelectUI_S = 14,
}
