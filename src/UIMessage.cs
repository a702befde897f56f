/*
 * Broadcasts messages to every instance that called Init and has not been destroyed. SendMsg calls
 * RecieveMsg on each one in order and swallows exceptions, so later receivers still run.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMessage : MonoBehaviour
{
    public static List<UIMessage> listMsg = new List<UIMessage>();

    public void Init()
    {
        listMsg.Add(this);
    }

    public static void SendMsg(int msgID, string contents = "")
    {
        for (int i = 0; i < listMsg.Count; i++)
        {
            try
            {
                listMsg[i].RecieveMsg(msgID, contents);
            }
            catch
            { }
        }
    }

    public virtual void RecieveMsg(int msgID, string contents)
    {

    }

    public void OnDestroy()
    {
        listMsg.Remove(this);
    }

}
