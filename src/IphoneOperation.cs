using UnityEngine;
using System.Runtime.InteropServices;

public class IphoneOperation : MonoBehaviour {

#if UNITY_IPHONE
	[DllImport ("__Internal")]
    private static extern string OCGetAppId();

	[DllImport ("__Internal")]
	private static extern void OCShake();

	[DllImport ("__Internal")]
	private static extern void OCUnlockScreen();
#endif

	private static string m_AppId = null;
    public static string GetAppId ()
    {
        if (m_AppId == null)
        {
#if UNITY_IPHONE
            m_AppId = OCGetAppId();
#endif
        }

        return m_AppId;
    }

	public static void Shake ()
	{
#if UNITY_IPHONE
		OCShake();
		Debug.Log("Unity3d:Shake Shake Shake SSSSSSSSSSSSSSSSSSSHHHHHHHHHHHHHHAAAAAAAAAAAAAAAAAAAKKKKKKKKKKKKKKKKEEEEEEEEEEEEEE");
#endif
	}

	public static void UnlockScreen ()
	{
#if UNITY_IPHONE
		OCUnlockScreen();
#endif
    }

	void Start () 
	{
		Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS");
	}

	void Update () 
	{
	}
};
