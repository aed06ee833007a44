// Stand-in for the Unity engine: AndroidJavaObject, a Java object on Android (there is no device: calls do nothing).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return default(T);
        }
    }
}
