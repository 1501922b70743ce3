// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy), so the Android
// clients run without a JVM: the Java class named by a client is the C# stand-in class of the same full name.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object instance;

        protected AndroidJavaObject()
        {
        }

        /// <summary>
        /// Constructs the stand-in of the Java class className with these constructor arguments.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            instance = Activator.CreateInstance(JavaClass(className), args);
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)Run(() => instance.GetType().InvokeMember(methodName,
                BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, instance, args));
        }

        internal static Type JavaClass(string className)
        {
            return Type.GetType(className, true);
        }

        /// <summary>
        /// Lets an exception thrown on the other side surface as itself, as the bridge rethrows it.
        /// </summary>
        internal static object Run(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = JavaClass(className);
        }

        /// <summary>
        /// Reads a static field of the Java class.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)type.GetField(fieldName).GetValue(null);
        }
    }

    /// <summary>
    /// A C# object that implements a Java interface: the Java side calls its methods by name.
    /// </summary>
    public class AndroidJavaProxy
    {
        /// <summary>
        /// The stand-ins do not check which interface a listener claims.
        /// </summary>
        public AndroidJavaProxy(string javaInterface)
        {
        }

        public virtual AndroidJavaObject Invoke(string methodName, params object[] args)
        {
            AndroidJavaObject.Run(() => GetType().InvokeMember(methodName,
                BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, this, args));
            return null;
        }
    }
}

namespace com.unity3d.player
{
    /// <summary>
    /// The Unity player: currentActivity is the activity the game runs in.
    /// </summary>
    public class UnityPlayer
    {
        public static readonly UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }

    public class UnityPlayerActivity
    {
    }
}
