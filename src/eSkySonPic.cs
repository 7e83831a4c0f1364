public enum eSkySonPic
{
    /// <summary>
    /// EXCEPTIOM is 9; UNLIMIT is 99.
    /// </summary>
    NONE = 0,
    WATERMELON, //西瓜
    SKYSON,     //天宗
    REPLAY,     //再來
    TIGER,      //虎
    BELL,       //鈴
    CHERRY,     //櫻桃
    RED7,       //紅七
    DRAGON,     //龍
    EXCEPTIOM,  //例外
    //通用
    UNLIMIT = 99
}
