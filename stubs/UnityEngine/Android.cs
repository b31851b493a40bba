// Stand-in for the Android store that the game reaches through UnityEngine.AndroidJavaClass
// ("com.unity3d.player.UnityPlayer").currentActivity: a billing service, which is not rebuilt. Like
// the store, it answers a purchase later by a message to the object that holds the shop scripts:
// unpaid (payError / PayError), unless a test's own call sets AndroidStore.AnswerPaid.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidStore
    {
        /// <summary>The object the store's activity sends its answers to.</summary>
        public const string Receiver = "BaseRoot/CameraPos/Main Camera";
        /// <summary>Only a test sets this: the store then answers paid, with a bill number.</summary>
        public static bool AnswerPaid;
        /// <summary>Every call the game made on the activity: method and arguments.</summary>
        public static readonly List<string> Calls = new List<string>();
        static int s_nBill;

        internal static void Call(string methodName, object[] args)
        {
            Calls.Add(methodName + "(" + string.Join(",", args) + ")");
            string answer, text;
            switch (methodName)
            {
                case "isInit":
                    answer = "InitResult";
                    text = "初始化结果：初始化成功";
                    break;
                case "pay":
                case "Pay":
                    bool upper = methodName == "Pay";
                    answer = AnswerPaid ? (upper ? "PaySuccess" : "paySuccess") : (upper ? "PayError" : "payError");
                    text = AnswerPaid ? "bill" + DateTime.Now.ToString("yyyyMMdd") + (++s_nBill).ToString("D4") : "not paid";
                    break;
                default:
                    return;
            }
            Runtime.Post(() =>
            {
                GameObject receiver = GameObject.Find(Receiver);
                if (receiver) receiver.SendMessage(answer, text);
            });
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) { AndroidStore.Call(methodName, args); }
        public T GetStatic<T>(string fieldName) where T : class { return new AndroidJavaObject() as T; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
