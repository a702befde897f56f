using UnityEngine;

/// <summary>
/// 发消息定义
/// </summary>
public class MessageDef
{
    /// <summary>
    /// Message IDs passed to UIMessage.SendMsg; each value must stay unique.
    /// </summary>
    public const int KillCombo = 1000;//hero 连击
    public const int KillNotify = 1001;//结束消息通知
    public const int HeroDead = 1002;//hero 死亡
    public const int ChangeTransTime = 1003;//更改显示ui时间
    public const int HeroKill = 1004;//hero杀死别人
    public const int ReturnLobby = 1005;//返回大厅

}
