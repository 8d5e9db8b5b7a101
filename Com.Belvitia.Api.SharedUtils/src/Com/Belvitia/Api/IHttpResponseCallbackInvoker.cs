/*
 * Wraps a Java object that implements the callback type so managed code can call it. Construction
 * checks the handle's class, then keeps a global reference to the object's own runtime class.
 * OnResult uses that reference to look up its method ID. Dispose releases the reference before the
 * base cleanup runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
    [global::Android.Runtime.Register ("com/belvitia/api/HttpResponseCallback", DoNotGenerateAcw=true)]
    internal partial class IHttpResponseCallbackInvoker : global::Java.Lang.Object, global::Com.Belvitia.Api.IHttpResponseCallback {
        /// <summary>
        /// Peer metadata shared by every invoker, keyed to the declared Java interface.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/HttpResponseCallback", typeof (IHttpResponseCallbackInvoker));

        static IntPtr java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // Returns the instance's concrete class rather than the interface class held by
            // _members.
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference owned by this instance; it is zero until the constructor sets it and
        /// again after disposal.
        /// </summary>
        IntPtr class_ref;

        public static global::Com.Belvitia.Api.IHttpResponseCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IHttpResponseCallback> (handle, transfer);
        }


        /// <summary>
        /// Runs before the base constructor stores the handle, so a wrong type throws
        /// InvalidCastException naming the actual Java class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (
                        string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.belvitia.api.HttpResponseCallback"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Deleting only a nonzero reference and zeroing it afterwards keeps a repeated Dispose
            // from freeing the same reference twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IHttpResponseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass yields a local reference, which is promoted to a global one so it
            // outlives this JNI frame, and the local copy is then dropped.
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }
    }
}
