/*
 * Lets managed code and Java exchange listener objects with two callbacks: one for failure,
 * carrying an exception, and one for success, carrying a result wrapper. When Java hands over its
 * own listener, the invoker checks its type and holds a global reference to the object's class. It
 * forwards each managed call to the Java method, finding and caching the method ID on first use.
 * When Java calls a listener that has a managed implementation, the handler getters supply cached
 * delegates to the n_ methods, which find the managed object and call its method. The implementor
 * is a Java-visible listener that turns both callbacks into calls on event handler fields, always
 * passing the sender it was built with.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api;

/// <summary>
/// The third Register argument names the invoker type, used when a Java object implementing this
/// interface has no managed class of its own.
/// </summary>
[Register("com/belvitia/api/DropInListener", "", "Com.Belvitia.Api.IDropInListenerInvoker")]
public interface IDropInListener : IJavaObject, IJavaPeerable
{
    [Register("onDropInFailure", "(Ljava/lang/Exception;)V", "GetOnDropInFailure_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IDropInListenerInvoker, Com.Belvitia.Api.DropIn")]
    void OnDropInFailure(Java.Lang.Exception p0);

    [Register("onDropInSuccess", "(Lcom/belvitia/api/DropInResult;)V", "GetOnDropInSuccess_Lcom_belvitia_api_DropInResult_Handler:Com.Belvitia.Api.IDropInListenerInvoker, Com.Belvitia.Api.DropIn")]
    void OnDropInSuccess(DropInResult p0);
}

[Register("com/belvitia/api/DropInListener", DoNotGenerateAcw = true)]
internal class IDropInListenerInvoker : Java.Lang.Object, IDropInListener
{
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belvitia/api/DropInListener", typeof(IDropInListenerInvoker));

    /// <summary>
    /// Global reference to the wrapped object's concrete Java class, not the interface; owned by
    /// this instance and released in Dispose.
    /// </summary>
    private IntPtr class_ref;
    private static Delegate cb_onDropInFailure_Ljava_lang_Exception_;
    /// <summary>
    /// Method IDs are instance fields because they are looked up on the concrete class in
    /// class_ref; zero means not yet looked up.
    /// </summary>
    private IntPtr id_onDropInFailure_Ljava_lang_Exception_;
    private static Delegate cb_onDropInSuccess_Lcom_belvitia_api_DropInResult_;
    private IntPtr id_onDropInSuccess_Lcom_belvitia_api_DropInResult_;

    private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers => _members;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => class_ref;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    public static IDropInListener GetObject(IntPtr handle, JniHandleOwnership transfer)
    {
        return Java.Lang.Object.GetObject<IDropInListener>(handle, transfer);
    }

    /// <summary>
    /// Runs before the base constructor adopts the handle, so an object of the wrong Java type is
    /// rejected with an InvalidCastException naming its class instead of being wrapped.
    /// </summary>
    private static IntPtr Validate(IntPtr handle)
    {
        if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
            throw new InvalidCastException($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance(handle)}' to type 'com.belvitia.api.DropInListener'.");
        return handle;
    }

    protected override void Dispose(bool disposing)
    {
        // Deletes the class reference once and zeroes it, so a second Dispose skips the delete.
        if (class_ref != IntPtr.Zero)
            JNIEnv.DeleteGlobalRef(class_ref);
        class_ref = IntPtr.Zero;
        base.Dispose(disposing);
    }

    public IDropInListenerInvoker(IntPtr handle, JniHandleOwnership transfer)
        : base(Validate(handle), transfer)
    {
        // GetObjectClass returns a local reference; it is promoted to a global one so it outlives
        // the current JNI frame, and the local is then freed.
        var localRef = JNIEnv.GetObjectClass(Handle);
        class_ref = JNIEnv.NewGlobalRef(localRef);
        JNIEnv.DeleteLocalRef(localRef);
    }

    private static Delegate GetOnDropInFailure_Ljava_lang_Exception_Handler()
    {
        if (cb_onDropInFailure_Ljava_lang_Exception_ == null)
            cb_onDropInFailure_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnDropInFailure_Ljava_lang_Exception_));
        return cb_onDropInFailure_Ljava_lang_Exception_;
    }

    private static void n_OnDropInFailure_Ljava_lang_Exception_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
        // Both references are borrowed from the JNI call, so DoNotTransfer leaves their release to
        // Java.
        var self = Java.Lang.Object.GetObject<IDropInListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        var p0 = Java.Lang.Object.GetObject<Java.Lang.Exception>(native_p0, JniHandleOwnership.DoNotTransfer);
        self.OnDropInFailure(p0);
    }

    public unsafe void OnDropInFailure(Java.Lang.Exception p0)
    {
        // Found on the first call and reused after that.
        if (id_onDropInFailure_Ljava_lang_Exception_ == IntPtr.Zero)
            id_onDropInFailure_Ljava_lang_Exception_ = JNIEnv.GetMethodID(class_ref, "onDropInFailure", "(Ljava/lang/Exception;)V");
        JValue* args = stackalloc JValue[1];
        // A null exception is passed to Java as a null reference.
        args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
        JNIEnv.CallVoidMethod(Handle, id_onDropInFailure_Ljava_lang_Exception_, args);
    }

    private static Delegate GetOnDropInSuccess_Lcom_belvitia_api_DropInResult_Handler()
    {
        if (cb_onDropInSuccess_Lcom_belvitia_api_DropInResult_ == null)
            cb_onDropInSuccess_Lcom_belvitia_api_DropInResult_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnDropInSuccess_Lcom_belvitia_api_DropInResult_));
        return cb_onDropInSuccess_Lcom_belvitia_api_DropInResult_;
    }

    private static void n_OnDropInSuccess_Lcom_belvitia_api_DropInResult_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
        var self = Java.Lang.Object.GetObject<IDropInListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        var p0 = Java.Lang.Object.GetObject<DropInResult>(native_p0, JniHandleOwnership.DoNotTransfer);
        self.OnDropInSuccess(p0);
    }

    public unsafe void OnDropInSuccess(DropInResult p0)
    {
        if (id_onDropInSuccess_Lcom_belvitia_api_DropInResult_ == IntPtr.Zero)
            id_onDropInSuccess_Lcom_belvitia_api_DropInResult_ = JNIEnv.GetMethodID(class_ref, "onDropInSuccess", "(Lcom/belvitia/api/DropInResult;)V");
        JValue* args = stackalloc JValue[1];
        args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
        JNIEnv.CallVoidMethod(Handle, id_onDropInSuccess_Lcom_belvitia_api_DropInResult_, args);
    }
}

/// <summary>
/// Carries the exception given to OnDropInFailure to the failure handler.
/// </summary>
public class DropInFailureEventArgs : EventArgs
{
    private Java.Lang.Exception p0;

    public DropInFailureEventArgs(Java.Lang.Exception p0)
    {
        this.p0 = p0;
    }
}

/// <summary>
/// Carries the result given to OnDropInSuccess to the success handler.
/// </summary>
public class DropInSuccessEventArgs : EventArgs
{
    private DropInResult p0;

    public DropInSuccessEventArgs(DropInResult p0)
    {
        this.p0 = p0;
    }
}

[Register("mono/com/belvitia/api/DropInListenerImplementor")]
internal sealed class IDropInListenerImplementor : Java.Lang.Object, IDropInListener
{
    /// <summary>
    /// Passed as the sender on every handler call; set once at construction.
    /// </summary>
    private object sender;

    /// <summary>
    /// Plain fields, not events; either may be null, in which case that callback does nothing.
    /// </summary>
    public EventHandler<DropInFailureEventArgs> OnDropInFailureHandler;
    public EventHandler<DropInSuccessEventArgs> OnDropInSuccessHandler;

    /// <summary>
    /// StartCreateInstance allocates the Java object and the wrapper takes its local reference;
    /// FinishCreateInstance then runs the no-argument constructor on that handle.
    /// </summary>
    public IDropInListenerImplementor(object sender)
        : base(JNIEnv.StartCreateInstance("mono/com/belvitia/api/DropInListenerImplementor", "()V", Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef)
    {
        JNIEnv.FinishCreateInstance(Handle, "()V", Array.Empty<JValue>());
        this.sender = sender;
    }

    public void OnDropInFailure(Java.Lang.Exception p0)
    {
        // Copying the field first means a handler cleared between the null check and the call
        // cannot cause a NullReferenceException.
        var handler = OnDropInFailureHandler;
        if (handler != null)
            handler(sender, new DropInFailureEventArgs(p0));
    }

    public void OnDropInSuccess(DropInResult p0)
    {
        var handler = OnDropInSuccessHandler;
        if (handler != null)
            handler(sender, new DropInSuccessEventArgs(p0));
    }

    /// <summary>
    /// True when neither handler is set, meaning the implementor forwards nothing; value must not
    /// be null.
    /// </summary>
    internal static bool __IsEmpty(IDropInListenerImplementor value)
    {
        return value.OnDropInFailureHandler == null && value.OnDropInSuccessHandler == null;
    }
}
