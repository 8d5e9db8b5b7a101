/*
 * Wraps a Java parcelable result object so managed code can read its device data, payment
 * description, nonce and payment-method type, and can write it to or rebuild it from a Parcel.
 * Each managed getter calls the matching Java method through the shared _members table with
 * virtual dispatch. It then turns the returned local reference into a managed string or wrapper
 * that takes ownership of it. For calls in the other direction, the Register attribute on each
 * getter and method names a static handler getter. That getter lazily builds and caches a delegate
 * to an n_ method, which finds the managed instance and calls its virtual member, so an override
 * in a managed subclass answers Java callers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api;

[Register("com/belvitia/api/DropInResult", DoNotGenerateAcw = true)]
public class DropInResult : Java.Lang.Object, IParcelable
{
    /// <summary>
    /// JNI class and method lookup table for the wrapped Java class; every Java call in this type
    /// finds its method ID through it from the "name.signature" strings below.
    /// </summary>
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belvitia/api/DropInResult", typeof(DropInResult));

    /// <summary>
    /// Cached delegates, one per Java-visible member, each built on first request by its handler
    /// getter and kept reachable by the static field so the native callback target is not
    /// collected.
    /// </summary>
    private static Delegate cb_getDeviceData;
    private static Delegate cb_getPaymentDescription;
    private static Delegate cb_getPaymentMethodNonce;
    private static Delegate cb_getPaymentMethodType;
    private static Delegate cb_describeContents;
    private static Delegate cb_writeToParcel_Landroid_os_Parcel_I;

    [Register("CREATOR")]
    public static IParcelableCreator Creator
    {
        get
        {
            // Reads the static field on every access instead of caching it; GetObject with
            // TransferLocalRef makes the wrapper own and release the local reference.
            var value = _members.StaticFields.GetObjectValue("CREATOR.Landroid/os/Parcelable$Creator;");
            return Java.Lang.Object.GetObject<IParcelableCreator>(value.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Raw JNI class handle from the lookup table, exposed inside the assembly.
    /// </summary>
    internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers => _members;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// Used to wrap an existing Java object; transfer tells the base class whether to take over the
    /// given reference or leave it alone.
    /// </summary>
    protected DropInResult(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    [Register(".ctor", "(Landroid/os/Parcel;)V", "")]
    protected unsafe DropInResult(Parcel @in)
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        const string signature = "(Landroid/os/Parcel;)V";

        // Handle is already set when the Java object came first and its managed peer is being
        // built; going on would create a second Java object not linked to this one.
        if (Handle != IntPtr.Zero)
            return;

        try
        {
            // One argument slot on the stack; a null Parcel is passed to Java as a null reference.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(@in == null ? IntPtr.Zero : @in.Handle);
            // Allocates the Java object for the runtime type, so a managed subclass gets its own
            // Java class, and binds the handle to this wrapper before FinishCreateInstance runs
            // the Java constructor with the parcel.
            var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
        }
        finally
        {
            // Keeps the Parcel wrapper reachable until the JNI call returns, so its handle is not
            // released during the call.
            GC.KeepAlive(@in);
        }
    }

    private static Delegate GetGetDeviceDataHandler()
    {
        // Built once on first use and reused for later registrations.
        if (cb_getDeviceData == null)
            cb_getDeviceData = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDeviceData));
        return cb_getDeviceData;
    }

    /// <summary>
    /// Runs when Java calls getDeviceData on an object with a managed peer: the this reference is
    /// borrowed from JNI, so DoNotTransfer leaves it alone. The string result goes back as a new
    /// local reference for Java to own.
    /// </summary>
    private static IntPtr n_GetDeviceData(IntPtr jnienv, IntPtr native__this)
    {
        var self = Java.Lang.Object.GetObject<DropInResult>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.NewString(self.DeviceData);
    }

    public virtual unsafe string DeviceData
    {
        [Register("getDeviceData", "()Ljava/lang/String;", "GetGetDeviceDataHandler")]
        get
        {
            // No arguments, hence null; virtual dispatch lets a Java-side override run.
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getDeviceData.()Ljava/lang/String;", this, null);
            // TransferLocalRef frees the Java string's local reference after its text is copied
            // into a managed string.
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    private static Delegate GetGetPaymentDescriptionHandler()
    {
        if (cb_getPaymentDescription == null)
            cb_getPaymentDescription = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPaymentDescription));
        return cb_getPaymentDescription;
    }

    private static IntPtr n_GetPaymentDescription(IntPtr jnienv, IntPtr native__this)
    {
        var self = Java.Lang.Object.GetObject<DropInResult>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.NewString(self.PaymentDescription);
    }

    public virtual unsafe string PaymentDescription
    {
        [Register("getPaymentDescription", "()Ljava/lang/String;", "GetGetPaymentDescriptionHandler")]
        get
        {
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getPaymentDescription.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    private static Delegate GetGetPaymentMethodNonceHandler()
    {
        if (cb_getPaymentMethodNonce == null)
            cb_getPaymentMethodNonce = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPaymentMethodNonce));
        return cb_getPaymentMethodNonce;
    }

    private static IntPtr n_GetPaymentMethodNonce(IntPtr jnienv, IntPtr native__this)
    {
        var self = Java.Lang.Object.GetObject<DropInResult>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        // ToLocalJniHandle gives Java a fresh local reference to the nonce's Java object.
        return JNIEnv.ToLocalJniHandle(self.PaymentMethodNonce);
    }

    public virtual unsafe PaymentMethodNonce PaymentMethodNonce
    {
        [Register("getPaymentMethodNonce", "()Lcom/belvitia/api/PaymentMethodNonce;", "GetGetPaymentMethodNonceHandler")]
        get
        {
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getPaymentMethodNonce.()Lcom/belvitia/api/PaymentMethodNonce;", this, null);
            // GetObject reuses a managed wrapper already registered for this Java object or makes
            // a new one; either way the local reference is consumed.
            return Java.Lang.Object.GetObject<PaymentMethodNonce>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    private static Delegate GetGetPaymentMethodTypeHandler()
    {
        if (cb_getPaymentMethodType == null)
            cb_getPaymentMethodType = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPaymentMethodType));
        return cb_getPaymentMethodType;
    }

    private static IntPtr n_GetPaymentMethodType(IntPtr jnienv, IntPtr native__this)
    {
        var self = Java.Lang.Object.GetObject<DropInResult>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return JNIEnv.ToLocalJniHandle(self.PaymentMethodType);
    }

    public virtual unsafe DropInPaymentMethod PaymentMethodType
    {
        [Register("getPaymentMethodType", "()Lcom/belvitia/api/DropInPaymentMethod;", "GetGetPaymentMethodTypeHandler")]
        get
        {
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getPaymentMethodType.()Lcom/belvitia/api/DropInPaymentMethod;", this, null);
            return Java.Lang.Object.GetObject<DropInPaymentMethod>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    private static Delegate GetDescribeContentsHandler()
    {
        if (cb_describeContents == null)
            cb_describeContents = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_DescribeContents));
        return cb_describeContents;
    }

    private static int n_DescribeContents(IntPtr jnienv, IntPtr native__this)
    {
        var self = Java.Lang.Object.GetObject<DropInResult>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        // The int result crosses JNI directly, with no reference to manage.
        return self.DescribeContents();
    }

    [Register("describeContents", "()I", "GetDescribeContentsHandler")]
    public virtual unsafe int DescribeContents()
    {
        // The value comes from Java's describeContents, which Android's Parcelable contract treats
        // as a bitmask of special content kinds.
        return _members.InstanceMethods.InvokeVirtualInt32Method("describeContents.()I", this, null);
    }

    private static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler()
    {
        if (cb_writeToParcel_Landroid_os_Parcel_I == null)
            cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLI_V(n_WriteToParcel_Landroid_os_Parcel_I));
        return cb_writeToParcel_Landroid_os_Parcel_I;
    }

    private static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
    {
        var self = Java.Lang.Object.GetObject<DropInResult>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        var dest = Java.Lang.Object.GetObject<Parcel>(native_dest, JniHandleOwnership.DoNotTransfer);
        // Java passes flags as a plain int; the cast restores the enum type without checking which
        // bits are set.
        var flags = (ParcelableWriteFlags)native_flags;
        self.WriteToParcel(dest, flags);
    }

    [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
    public virtual unsafe void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
    {
        try
        {
            // Two slots in Java parameter order: the parcel reference, null becoming a Java null,
            // and the flags as an int, for example ParcelableWriteFlags.ReturnValue becomes 1.
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(dest == null ? IntPtr.Zero : dest.Handle);
            args[1] = new JniArgumentValue((int)flags);
            _members.InstanceMethods.InvokeVirtualVoidMethod("writeToParcel.(Landroid/os/Parcel;I)V", this, args);
        }
        finally
        {
            // Keeps dest alive through the JNI call, as in the Parcel constructor.
            GC.KeepAlive(dest);
        }
    }
}
