// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the game's Android activity with
// its ad plug-in: no Java runs; the activity keeps and prints every call the game makes to it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly object[] args;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)AndroidActivity.current;
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        // a static factory: an object of the class made from the arguments (Uri.parse)
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className, args);
        }

        public virtual void Call(string methodName, params object[] args)
        {
        }

        public override string ToString()
        {
            if (className == "java.lang.String") return args[0].ToString();
            return args.Length == 0 ? className : className + "(" + string.Join(", ", args) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    // stand-in's own: UnityPlayer.currentActivity, the game's activity with its ad SDK
    public class AndroidActivity : AndroidJavaObject
    {
        public static AndroidActivity current = new AndroidActivity();
        public readonly List<string> calls = new List<string>();

        public AndroidActivity() : base("com.unity3d.player.UnityPlayerActivity")
        {
        }

        public override void Call(string methodName, params object[] args)
        {
            string call = methodName + (args.Length == 0 ? "" : " " + string.Join(" ", args));
            calls.Add(call);
            Console.WriteLine("[android] " + call);
            // the video is watched to its end; the plug-in answers through UnitySendMessage
            if (methodName == "ShowRewardedVideo") Engine.SendFromAndroid("Advertisement", "UpdateReward", "rewarded");
        }
    }
}
