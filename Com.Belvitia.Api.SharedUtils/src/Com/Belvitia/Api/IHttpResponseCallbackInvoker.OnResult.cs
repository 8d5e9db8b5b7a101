/*
 * Bridges onResult in both directions. Java-to-managed calls arrive through a cached native
 * delegate that unwraps the JNI handles and invokes the managed implementation. Managed calls on
 * an invoker forward to the Java object through a method ID that is looked up on first use. The
 * incoming path takes no ownership of the handles it receives.
 */
using System;
using Android.Runtime;

namespace Com.Belvitia.Api
{
    public partial interface IHttpResponseCallback : IJavaObject { }
    internal partial class IHttpResponseCallbackInvoker
    {

        /// <summary>
        /// Per-instance method ID, resolved on the first call against this object's class_ref.
        /// </summary>
        IntPtr id_onResult_Ljava_lang_String_Ljava_lang_Exception_;
        static Delegate cb_onResult_Ljava_lang_String_Ljava_lang_Exception_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the marshalling delegate once and reuses it on every later request.
        /// </summary>
        static Delegate GetOnResult_Ljava_lang_String_Ljava_lang_Exception_Handler ()
        {
            if (cb_onResult_Ljava_lang_String_Ljava_lang_Exception_ == null)
                cb_onResult_Ljava_lang_String_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnResult_Ljava_lang_String_Ljava_lang_Exception_);
            return cb_onResult_Ljava_lang_String_Ljava_lang_Exception_;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to Android Java API convention")]
        static void n_OnResult_Ljava_lang_String_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_responseBody, IntPtr native_httpError)
        {
            // DoNotTransfer leaves the caller's local references with JNI, so no handle is
            // released here.
            global::Com.Belvitia.Api.IHttpResponseCallback __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IHttpResponseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? responseBody = JNIEnv.GetString (native_responseBody, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Exception? httpError = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_httpError, JniHandleOwnership.DoNotTransfer);
            __this.OnResult (responseBody!, httpError!);
        }
#pragma warning restore 0169

        public unsafe void OnResult (string responseBody, Java.Lang.Exception httpError)
        {
            if (id_onResult_Ljava_lang_String_Ljava_lang_Exception_ == IntPtr.Zero)
                id_onResult_Ljava_lang_String_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onResult", "(Ljava/lang/String;Ljava/lang/Exception;)V");

            // Creates a local Java string that must be freed after the call, which the final
            // DeleteLocalRef does.
            IntPtr native_responseBody = JNIEnv.NewString (responseBody!);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_responseBody);
            // A null exception is sent as a null Java reference.
            __args [1] = new JValue (httpError == null ? IntPtr.Zero : ((global::Java.Lang.Object) httpError).Handle);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onResult_Ljava_lang_String_Ljava_lang_Exception_, __args);
            JNIEnv.DeleteLocalRef (native_responseBody);
        }
    }
}

/// <summary>
/// Shape of the native entry point: environment, receiver and two object arguments, with no return
/// value.
/// </summary>
internal delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
