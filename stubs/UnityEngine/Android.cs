// Stand-in for the Unity engine's Android Java bridge: there is no device, so every call answers nothing.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void Call(string methodName, params object[] args) { }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
