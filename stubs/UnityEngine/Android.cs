// Stand-in for the phone: Unity's bridge to Android's Java classes. Each call is logged with its
// arguments; nothing reaches a device.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Log("new", args);
        }

        void Log(string method, object[] args) =>
            Debug.Log("Android " + className + "." + method + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");

        public T Call<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return this is T self ? self : default;
        }

        public void Call(string methodName, params object[] args) => Log(methodName, args);

        // A static field: its Java name as a string, or an object standing for it.
        public T GetStatic<T>(string fieldName)
        {
            object value = typeof(T) == typeof(string) ? className + "." + fieldName : new AndroidJavaObject(className + "." + fieldName);
            return (T)value;
        }

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
