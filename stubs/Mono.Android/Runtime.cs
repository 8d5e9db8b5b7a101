// Stand-in for the Android runtime's Java bridge (Mono.Android and Java.Interop), which is not
// served here and has no Java virtual machine to talk to. It keeps the bookkeeping of the bridge:
// managed peers get handles and are found again by them, and strings made by NewString read back
// through GetString. There is no Java side: a call into Java finds nothing and hands back the
// empty value of its type (a zero reference, false, 0). Nothing of the payment SDK is computed.
using System;
using System.Collections.Generic;
using System.Threading;
using Java.Interop;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [Flags]
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
                    | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
            : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public struct JValue
    {
        public JValue(IntPtr handle)
        {
            Handle = handle;
        }

        public JValue(IJavaObject value)
            : this(value?.Handle ?? IntPtr.Zero)
        {
        }

        public IntPtr Handle { get; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>The delegate that Java calls into managed code through; here it is called as is.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg ?? throw new ArgumentNullException(nameof(dlg));
    }

    public static class JNIEnv
    {
        static long lastHandle;
        static readonly Dictionary<IntPtr, string> strings = new();
        static readonly Dictionary<IntPtr, Java.Lang.Object> peers = new();

        /// <summary>
        /// Handles here are a rising counter shared by peers, strings and created instances, not
        /// JNI references, so none of them refers to a Java object.
        /// </summary>
        internal static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref lastHandle));

        internal static void Register(IntPtr handle, Java.Lang.Object peer)
        {
            lock (peers)
                peers[handle] = peer;
        }

        internal static void Unregister(IntPtr handle)
        {
            lock (peers)
                peers.Remove(handle);
        }

        internal static Java.Lang.Object PeerOf(IntPtr handle)
        {
            lock (peers)
                return peers.TryGetValue(handle, out var peer) ? peer : null;
        }

        public static IntPtr NewString(string text)
        {
            if (text == null)
                return IntPtr.Zero;
            var handle = NewHandle();
            lock (strings)
                strings[handle] = text;
            return handle;
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            string text;
            lock (strings)
                strings.TryGetValue(value, out text);
            if ((transfer & JniHandleOwnership.TransferLocalRef) != 0)
                DeleteLocalRef(value);
            return text;
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

        public static void DeleteLocalRef(IntPtr handle)
        {
            lock (strings)
                strings.Remove(handle);
        }

        /// <summary>
        /// Does nothing, where Mono.Android frees the Java global reference; a string read back
        /// with TransferGlobalRef therefore stays stored.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        /// <summary>
        /// Hands back the same handle, where Mono.Android creates a new global reference with a
        /// handle of its own.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        // No Java class is loaded, so objects have no class and are instances of none.
        public static IntPtr GetObjectClass(IntPtr handle) => IntPtr.Zero;

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => false;

        public static string GetClassNameFromInstance(IntPtr handle) => null;

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => IntPtr.Zero;

        /// <summary>
        /// Empty here; Mono.Android calls the Java method.
        /// </summary>
        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr method, JValue* args)
        {
        }

        /// <summary>A new Java object of that class: a fresh handle, with no Java constructor run.</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] args) => NewHandle();

        public static void FinishCreateInstance(IntPtr handle, string signature, params JValue[] args)
        {
        }
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    public sealed class JniType
    {
        /// <summary>The Java class: none is loaded, so a zero reference.</summary>
        public JniObjectReference PeerReference { get; }
    }

    public struct JniArgumentValue
    {
        public JniArgumentValue(bool value)
        {
            Value = value ? 1 : 0;
        }

        public JniArgumentValue(int value)
        {
            Value = value;
        }

        public JniArgumentValue(IntPtr value)
        {
            Value = (long)value;
        }

        public JniArgumentValue(IJavaPeerable value)
        {
            Value = (long)((value as Android.Runtime.IJavaObject)?.Handle ?? IntPtr.Zero);
        }

        public long Value { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; } = new JniType();
        public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods();
        public JniStaticFields StaticFields { get; } = new JniStaticFields();

        public sealed unsafe class JniInstanceMethods
        {
            /// <summary>A new Java object: a fresh handle, with no Java constructor run.</summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
                new JniObjectReference(Android.Runtime.JNIEnv.NewHandle());

            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;

            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

            public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;

            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        }

        public sealed class JniStaticFields
        {
            public JniObjectReference GetObjectValue(string encodedMember) => default;
        }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : base(jniPeerTypeName, managedPeerType)
        {
        }
    }
}

namespace Java.Lang
{
    using Android.Runtime;

    /// <summary>A managed peer of a Java object; one made in managed code gets a handle of its own.</summary>
    public class Object : IJavaObject, IJavaPeerable
    {
        public Object()
        {
            SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        /// <summary>
        /// The transfer flag is ignored. Mono.Android makes a global reference from the handle and
        /// frees a transferred local one, while this stub only records the handle and registers
        /// this peer so GetObject can find it again.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                JNIEnv.Register(value, this);
        }

        /// <summary>The managed peer of a handle, or null when managed code knows none.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            JNIEnv.PeerOf(handle) as T;

        /// <summary>
        /// Like the other overload, this looks the handle up among registered peers only.
        /// Mono.Android builds a new peer for a Java object it has none for, where this gives null.
        /// </summary>
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only removes the peer from the lookup table; Mono.Android also deletes the Java
            // reference.
            if (Handle != IntPtr.Zero)
                JNIEnv.Unregister(Handle);
            Handle = IntPtr.Zero;
        }
    }

    public class Exception : Object
    {
    }

    public class Class : Object
    {
    }

    public class Integer : Object
    {
    }
}
