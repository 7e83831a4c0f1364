/// <summary>
/// FNone is 0, the value of an unset field.
/// </summary>
public enum TFlowerMovie
{
    FNone,
    FLeftFlower,                  //进入花开富贵 - 左1 - 播完后跳进花开
    FRightFlower,                 //进入花开富贵 - 右1 - 爆满时开始倒数
    FSuperBurst                   //免费游戏爆 - 播后显示爆图      
}
