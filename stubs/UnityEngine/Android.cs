// Stand-in for the Android player, written from what src/ calls. The activity only prints and
// records each call by method name: it shows, plays and pays nothing. Android answers the Unity way,
// as SendMessage to the object "AndroidObj" (the start's send command).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = string.Join(" ", args.Prepend(methodName));
            calls.Add(call);
            Debug.Log("Android: " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();
        public AndroidJavaClass(string className) { }
        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)activity;
    }
}
