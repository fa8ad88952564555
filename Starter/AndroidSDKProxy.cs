/*
 * Connects the game to a Java SDK on Android. Each outgoing request calls a method on the current
 * Unity activity through SDKCall. Replies arrive as single strings in the On* methods, and
 * setReceiver passes this GameObject's name to the Java side. Init must run first, and its
 * OnSDKInit reply must arrive before Login, Quit, Pay or SetServerId get past Verify. Each of
 * those requests stores a one-shot callback that the matching reply invokes and then clears. The
 * logout callback stays registered across replies.
 */
using System;
using CoreSystem.Basis;
using CoreSystem.App;
using CoreSystem.Assistant;
using UnityEngine;

public class AndroidSDKProxy : MonoBehaviour, ISDKProxy
{
    /// <summary>
    /// The current activity, fetched on the first SDKCall and reused for every later call.
    /// </summary>
    private AndroidJavaObject m_JavaObject;

    private string m_ChannelName = string.Empty;
    private string m_PackageName = string.Empty;

    private bool m_LoginState = false; // sdk登陆关闭或注销此值为false
    private bool m_IsInitialize = false; // 是否已经请求过初始化

    /// <summary>
    /// Set only by OnSDKInit. Verify requires it, so requests made before the init reply are
    /// dropped without any callback.
    /// </summary>
    private bool m_IsInitialized = false; // 是否已经初始化过
    private DefaultHandler m_InitCallback;
    private DefaultHandler m_QuitCallback;
    private Param1Handler<string> m_LogoutCallback;
    private Param1Handler<SDKLoginInfo> m_LoginCallback;
    private Param2Handler<int, string> m_PayCallback;

    /// <summary>
    /// The first Android proxy to wake claims AppInstance.sdkProxy. Init and Verify refuse every
    /// call while sdkProxy is null, which is what happens when the SDK is disabled.
    /// </summary>
    private void Awake()
    {
        if (!AppStarter.Instance.enableSDK)
        {
            return;
        }

        if (CoreUtility.IsAndroid() && AppInstance.sdkProxy == null)
        {
            AppInstance.sdkProxy = this;
        }
    }


    #region ISDKProxy method

    /// <summary>
    /// Returns false on non-Android, on any repeat call, or with no registered proxy. A true result
    /// only means the requests went out; the callback runs later from OnSDKInit. The flag is set
    /// before the calls, so a second Init is refused even if SDKCall swallowed an exception.
    /// </summary>
    public bool Init(DefaultHandler callback)
    {
        if (!CoreUtility.IsAndroid() || m_IsInitialize || AppInstance.sdkProxy == null)
        {
            return false;
        }

        m_IsInitialize = true;
        m_InitCallback = callback;

        // The receiver name goes out before init so that the init reply can reach this object.
        SDKCall("setReceiver", new object[] { transform.name });
        SDKCall("init");

        return true;
    }

    public void Login(Param1Handler<SDKLoginInfo> loginCallback)
    {
        if (!Verify())
        {
            return;
        }
        m_LoginCallback = loginCallback;
        // m_LoginState becomes true only on a login reply with retCode 0. Logout and quit replies
        // clear it, so relogin is used only while a session is active.
        if (m_LoginState)
        {
            SDKCall("relogin");
        }
        else
        {

            SDKCall("login");
        }
    }

    public void Logout()
    {
    }

    public void Quit(DefaultHandler callback)
    {
        if (!Verify())
        {
            return;
        }
        m_QuitCallback = callback;
        SDKCall("quit");
    }
    public void Pay(string orderId, string name, int pricce, int rate, Param2Handler<int, string> callback)
    {
        if (!Verify())
        {
            return;
        }
        m_PayCallback = callback;
        // The argument order orderId, name, pricce, rate is passed unchanged to the Java pay
        // method.
        SDKCall("pay", new object[] { orderId, name, pricce, rate });
    }
    public void SetServerId(string serverId)
    {
        if (!Verify())
        {
            return;
        }
        SDKCall("setServerId", serverId);
    }

    /// <summary>
    /// Builds "#@# " followed by nine fields, each ending in "#@#". This is the same delimiter,
    /// space, fields framing that OnSDKInit and OnSDKLogin parse. For example, step 1, id 7 and an
    /// empty name start "#@# 1#@#7#@# #@#". Unlike the other requests, this one runs without a
    /// Verify check.
    /// </summary>
    public void SetRoleInfo(SDKRoleInfo roleInfo)
    {
        string splitStr = "#@#";
        string roleStr = splitStr + " ";
        roleStr += CorrectString(roleInfo.step.ToString()) + splitStr;
        roleStr += CorrectString(roleInfo.id.ToString()) + splitStr;
        roleStr += CorrectString(roleInfo.name) + splitStr;
        roleStr += CorrectString(roleInfo.level.ToString()) + splitStr;
        roleStr += CorrectString(roleInfo.zoneId.ToString()) + splitStr;
        roleStr += CorrectString(roleInfo.zoneName) + splitStr;
        roleStr += CorrectString(roleInfo.vipLevel) + splitStr;
        roleStr += CorrectString(roleInfo.money.ToString()) + splitStr;
        roleStr += CorrectString(roleInfo.gang) + splitStr;
        SDKCall("setRoleInfo", roleStr);
    }

    public void SetLogoutCallback(Param1Handler<string> callback)
    {
        m_LogoutCallback = callback;
    }

    public string GetChannel()
    {
        return m_ChannelName;
    }
    public string GetPackage()
    {
        return m_PackageName;
    }

    #endregion // ISDKProxy method

    #region public onSDK<Feature>   method

    /// <summary>
    /// The reply is a delimiter token, one space, then two fields joined by that delimiter. For
    /// example, "#@# chanA#@#pkgB" gives delimiter "#@#", channel "chanA" and package "pkgB". The
    /// init callback fires once and is then cleared.
    /// </summary>
    protected void OnSDKInit(string initInfo)
    {
        int delimiterIndex = initInfo.IndexOf(' ');
        if (delimiterIndex <= 0)
        {
            Debug.LogException(new Exception("SDK init string format error!\r\nCan not identify delimiter." + initInfo));
        }
        string delimiter = initInfo.Substring(0, delimiterIndex);
        initInfo = initInfo.Substring(delimiterIndex + 1);
        string[] param = initInfo.Split(new string[] { delimiter }, StringSplitOptions.None);
        if (param.Length != 2)
        {
            Debug.LogException(new Exception("SDK login string format error!\r\nParameter count is not match(" + param.Length + "!=2)." + initInfo));
        }
        m_ChannelName = param[0];
        m_PackageName = param[1];
        m_IsInitialized = true;
        if (m_InitCallback != null)
        {
            m_InitCallback();
            m_InitCallback = null;
        }
    }


    /// <summary>
    /// Uses the same framing with ten fields in the fixed order below. int.Parse needs a numeric
    /// code such as "0", and bool.Parse accepts "True" or "false" in any case. The callback
    /// receives the info whatever retCode is, and only retCode 0 marks the session as logged in.
    /// </summary>
    protected void OnSDKLogin(string loginInfo)
    {
        int delimiterIndex = loginInfo.IndexOf(' ');
        if (delimiterIndex <= 0)
        {
            Debug.LogException(new Exception("SDK login string format error!\r\nCan not identify delimiter." + loginInfo));
        }
        string delimiter = loginInfo.Substring(0, delimiterIndex);
        loginInfo = loginInfo.Substring(delimiterIndex + 1);
        string[] param = loginInfo.Split(new string[] { delimiter }, StringSplitOptions.None);
        if (param.Length != 10)
        {
            Debug.LogException(new Exception("SDK login string format error!\r\nParameter count is not match(" + param.Length + "!=10)." + loginInfo));
        }

        SDKLoginInfo info = new SDKLoginInfo();
        info.retCode = int.Parse(param[0]);
        info.retMsg = param[1];
        info.isNewUser = bool.Parse(param[2]);
        info.userid = param[3];
        info.username = param[4];
        info.klsso = param[5];
        info.klperson = param[6];
        info.ipv4 = param[7];
        info.productId = param[8];
        info.channel = param[9];

        if (info.retCode == 0)
        {
            m_LoginState = true;
        }

        if (m_LoginCallback != null)
        {
            m_LoginCallback(info);
            m_LoginCallback = null;
        }
        else
        {
            DebugHelper.LogWarning("Login successes. but login callback is null.");
        }
    }

    /// <summary>
    /// The logout callback is not cleared, so it fires on every logout reply.
    /// </summary>
    protected void OnSDKLogout(string retMsg)
    {
        m_LoginState = false;
        if (m_LogoutCallback != null)
        {
            m_LogoutCallback(retMsg);
        }
    }

    /// <summary>
    /// Success reaches the pay callback as code 0; OnSDKPayFailed uses code 1.
    /// </summary>
    protected void OnSDKPay(string retMsg)
    {
        if (m_PayCallback != null)
        {
            m_PayCallback(0, retMsg);
            m_PayCallback = null;
        }
    }

    protected void OnSDKPayFailed(string retMsg)
    {
        if (m_PayCallback != null)
        {
            m_PayCallback(1, retMsg);
            m_PayCallback = null;
        }
    }

    /// <summary>
    /// With no quit callback set, the app itself quits through CoreUtility.Quit. StaterMain points
    /// CoreUtility.quitImpl at Application.Quit.
    /// </summary>
    protected void OnSDKQuit()
    {
        m_LoginState = false;
        if (m_QuitCallback != null)
        {
            m_QuitCallback.Invoke();
            m_QuitCallback = null;
        }
        else
        {
            CoreUtility.Quit();
        }
    }

    /// <summary>
    /// Null or empty becomes a single space, so no field in the role string is empty.
    /// </summary>
    protected string CorrectString(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return " ";
        }
        return str;
    }

    protected void OnSDKDebugMessage(string message)
    {
        Debug.Log(message);
    }
    #endregion // public onSDK<Feature>   method

    /// <summary>
    /// Failures are only logged by their message, and the caller gets no signal that the call
    /// failed.
    /// </summary>
    private void SDKCall(string method, params object[] args)
    {
        try
        {
            if (m_JavaObject == null)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                m_JavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            m_JavaObject.Call(method, args);
        }
        catch (Exception e)
        {
            DebugHelper.LogError(e.Message);
        }
    }

    /// <summary>
    /// Re-sends setReceiver on every check, so replies follow the object's current transform.name.
    /// </summary>
    protected bool Verify()
    {
        if (!CoreUtility.IsAndroid() || !m_IsInitialized || AppInstance.sdkProxy == null)
        {
            return false;
        }

        SDKCall("setReceiver", new object[] { transform.name });

        return true;
    }
}
