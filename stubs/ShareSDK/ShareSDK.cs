// Stand-in for the ShareSDK social-sharing service (namespace cn.sharesdk.unity3d), which is not
// rebuilt: it records what it was asked, and MiniJSON encodes with System.Text.Json.
using System.Collections;
using System.Collections.Generic;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { SinaWeibo = 1, TencentWeibo = 2, Douban = 5, WeChat = 22, WeChatMoments = 23 }

    public enum MenuArrowDirection { Up, Down, Left, Right }

    public enum ResponseState { Begin, Success, Fail, Cancel }

    public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

    public static class ShareSDK
    {
        /// <summary>Every call made, by name and first argument.</summary>
        public static readonly List<string> Calls = new List<string>();

        public static void open(string appKey) { Calls.Add("open " + appKey); }
        public static void close() { Calls.Add("close"); }
        public static void setCallbackObjectName(string name) { Calls.Add("setCallbackObjectName " + name); }
        public static void setPlatformConfig(PlatformType type, Hashtable configInfo) { Calls.Add("setPlatformConfig " + type); }

        public static void showShareMenu(PlatformType[] types, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
        {
            Calls.Add("showShareMenu " + MiniJSON.jsonEncode(content));
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json) { return System.Text.Json.JsonSerializer.Serialize(json); }
    }
}
