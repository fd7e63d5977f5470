// Stand-in for Unity's Java bridge: AndroidJavaClass calls, by reflection, the static members of
// the stand-in class whose full name is the Java class name; AndroidJavaProxy.Invoke is how the
// Java side calls back.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        Type type => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);

        public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);

        public void CallStatic(string methodName, params object[] args) => Call(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => (T)Call(methodName, args);

        object Call(string methodName, object[] args) =>
            type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length)
                .Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        /// <summary>Calls the proxy's own method of that name, as the Java side does.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return null;
        }
    }
}
