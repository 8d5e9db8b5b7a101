/*
 * Bridges a single-method callback that takes a result wrapper and an exception between Java and
 * managed code. A Java implementation handed to managed code is wrapped by the invoker. The
 * invoker checks its type, holds its concrete class with a global reference and calls onResult
 * through a method ID found on first use. A managed implementation is reached from Java through
 * the cached delegate for the n_ method, which wraps both arguments and calls OnResult.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api;

[Register("com/belvitia/api/FetchMostRecentPaymentMethodCallback", "", "Com.Belvitia.Api.IFetchMostRecentPaymentMethodCallbackInvoker")]
public interface IFetchMostRecentPaymentMethodCallback : IJavaObject, IJavaPeerable
{
    [Register("onResult", "(Lcom/belvitia/api/DropInResult;Ljava/lang/Exception;)V", "GetOnResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IFetchMostRecentPaymentMethodCallbackInvoker, Com.Belvitia.Api.DropIn")]
    void OnResult(DropInResult p0, Java.Lang.Exception p1);
}

[Register("com/belvitia/api/FetchMostRecentPaymentMethodCallback", DoNotGenerateAcw = true)]
internal class IFetchMostRecentPaymentMethodCallbackInvoker : Java.Lang.Object, IFetchMostRecentPaymentMethodCallback
{
    /// <summary>
    /// Lookup table for the callback's Java type; Validate tests handles against its class.
    /// </summary>
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belvitia/api/FetchMostRecentPaymentMethodCallback", typeof(IFetchMostRecentPaymentMethodCallbackInvoker));

    /// <summary>
    /// Global reference to the concrete Java class of the wrapped callback, owned by this instance
    /// and released in Dispose.
    /// </summary>
    private IntPtr class_ref;
    private static Delegate cb_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_;
    /// <summary>
    /// Looked up on class_ref, so it is cached per instance; zero means not yet found.
    /// </summary>
    private IntPtr id_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_;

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

    public static IFetchMostRecentPaymentMethodCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
    {
        return Java.Lang.Object.GetObject<IFetchMostRecentPaymentMethodCallback>(handle, transfer);
    }

    private static IntPtr Validate(IntPtr handle)
    {
        // Rejects handles whose object is not an instance of the callback type before the base
        // constructor adopts them.
        if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
            throw new InvalidCastException($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance(handle)}' to type 'com.belvitia.api.FetchMostRecentPaymentMethodCallback'.");
        return handle;
    }

    protected override void Dispose(bool disposing)
    {
        // Deletes the class reference once and zeroes it, so repeated Dispose calls are harmless.
        if (class_ref != IntPtr.Zero)
            JNIEnv.DeleteGlobalRef(class_ref);
        class_ref = IntPtr.Zero;
        base.Dispose(disposing);
    }

    public IFetchMostRecentPaymentMethodCallbackInvoker(IntPtr handle, JniHandleOwnership transfer)
        : base(Validate(handle), transfer)
    {
        // The local class reference from GetObjectClass is turned into a global one so it lasts
        // beyond this JNI frame, then freed.
        var localRef = JNIEnv.GetObjectClass(Handle);
        class_ref = JNIEnv.NewGlobalRef(localRef);
        JNIEnv.DeleteLocalRef(localRef);
    }

    private static Delegate GetOnResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_Handler()
    {
        if (cb_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_ == null)
            cb_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_OnResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_));
        return cb_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_;
    }

    private static void n_OnResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
        // All three references are borrowed from JNI, so none is released here.
        var self = Java.Lang.Object.GetObject<IFetchMostRecentPaymentMethodCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        var p0 = Java.Lang.Object.GetObject<DropInResult>(native_p0, JniHandleOwnership.DoNotTransfer);
        var p1 = Java.Lang.Object.GetObject<Java.Lang.Exception>(native_p1, JniHandleOwnership.DoNotTransfer);
        self.OnResult(p0, p1);
    }

    public unsafe void OnResult(DropInResult p0, Java.Lang.Exception p1)
    {
        if (id_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_ == IntPtr.Zero)
            id_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_ = JNIEnv.GetMethodID(class_ref, "onResult", "(Lcom/belvitia/api/DropInResult;Ljava/lang/Exception;)V");
        // Two slots in Java parameter order; a null managed argument becomes a Java null, so a
        // call with a result and no exception is sent as (result, null).
        JValue* args = stackalloc JValue[2];
        args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
        args[1] = new JValue(p1 == null ? IntPtr.Zero : p1.Handle);
        JNIEnv.CallVoidMethod(Handle, id_onResult_Lcom_belvitia_api_DropInResult_Ljava_lang_Exception_, args);
    }
}
