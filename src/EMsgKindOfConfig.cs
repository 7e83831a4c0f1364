/// <summary>
/// Messages that pick a room, main and sub: each is answered by its game's entry into the table, 40/1 for
/// the horse race, 45/1 for the grab-banker cow, 33/1 for the push-dots machine.
/// </summary>
public enum EMsgKindOfConfig
{
    MsgConfig_THorseRslt_SelectRoom = 40,
    MsgConfig_THorseRslt_SelectRoom_Request = 1,
    MsgConfig_TGBCowRslt_SelectRoom = 45,
    MsgConfig_TGBCowRslt_SelectRoom_Request = 1,
    MsgConfig_TPushDollRslt_SelectRoom = 33,
    MsgConfig_TPushDollRslt_SelectRoom_Request = 1,
}
