/*
 * This component wires the three login buttons below it to their handlers. The buttons are found
 * by their child names. Clicking the first one turns on the service's test flag and then registers
 * the SDK.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 渠道登录管理器   根据登录的渠道不同 管理登录界面
/// </summary>
public class GameChannelLoginManager : MonoBehaviour
{

    GameObject MellevikLoginButton;
    GameObject WeiXinLoginButton;
    GameObject WeiBoLoginButton;
    // Use this for initialization
    void Start()
    {
        // These child names must match the hierarchy exactly, or the gameObject access fails.
        MellevikLoginButton = transform.FindChild("MelleVikLogin").gameObject;
        WeiXinLoginButton = transform.FindChild("WeiXinLogin").gameObject;
        WeiBoLoginButton = transform.FindChild("WeiBoLogin").gameObject;
        MellevikLoginButton.GetComponent<Button>().onClick.AddListener(MellevikLoginBtn);
        WeiXinLoginButton.GetComponent<Button>().onClick.AddListener(WeiXinLoginBtn);
        WeiBoLoginButton.GetComponent<Button>().onClick.AddListener(WeiBoLoginBtn);
    }

    protected void MellevikLoginBtn()
    {
       
        // The test flag is set before RegistSDK, so registration already sees it.
        SingletonComponent<ServiceProvide>.GetInstance().baseInfo.m_bTest = true;
        SingletonComponent<ServiceProvide>.GetInstance().RegistSDK();
    }
    protected void WeiXinLoginBtn()
    {

    }

    protected void WeiBoLoginBtn()
    {

    }

}
