/*
 * Lets managed code call a Java object that implements com/belvitia/api/ClientTokenProvider
 * through JNI, and lets Java call a managed implementation in the other direction. The constructor
 * first checks the handle's Java type. It then keeps a global reference to the object's runtime
 * class, and GetClientToken resolves its method ID against that class. Dispose releases that class
 * reference before the base class releases the object itself. The static n_ handler resolves
 * managed peers for the Java receiver and callback, then forwards to the managed GetClientToken.
 */
using System;
using Android.Runtime;

namespace Com.Belvitia.Api
{
	[global::Android.Runtime.Register ("com/belvitia/api/ClientTokenProvider", DoNotGenerateAcw=true)]
	internal class IClientTokenProviderInvoker : global::Java.Lang.Object, Com.Belvitia.Api.IClientTokenProvider {
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.XAPeerMembers ("com/belvitia/api/ClientTokenProvider", typeof (IClientTokenProviderInvoker));

		/// <summary>
		/// The interface class itself, taken from the static peer members; Validate uses it only as
		/// the type every incoming handle must be an instance of.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the concrete runtime class of the wrapped object, not the interface.
		/// The constructor sets it and Dispose clears it.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Belvitia.Api.IClientTokenProvider GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IClientTokenProvider> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException, naming both classes, before the peer takes the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.belvitia.api.ClientTokenProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The field is zeroed after release, so a second Dispose skips DeleteGlobalRef instead
			// of deleting the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IClientTokenProviderInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that lasts only for the current JNI frame,
			// so it is promoted to a global one and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getClientToken_Lcom_belvitia_api_ClientTokenCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate on first request and caches it in the static field; later
		/// requests return that same delegate.
		/// </summary>
		static Delegate GetGetClientToken_Lcom_belvitia_api_ClientTokenCallback_Handler ()
		{
			if (cb_getClientToken_Lcom_belvitia_api_ClientTokenCallback_ == null)
				cb_getClientToken_Lcom_belvitia_api_ClientTokenCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetClientToken_Lcom_belvitia_api_ClientTokenCallback_);
			return cb_getClientToken_Lcom_belvitia_api_ClientTokenCallback_;
		}

		static void n_GetClientToken_Lcom_belvitia_api_ClientTokenCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			// DoNotTransfer: both handles belong to the Java caller, so the peers must not delete
			// them.
			Com.Belvitia.Api.IClientTokenProvider __this = global::Java.Lang.Object.GetObject<Com.Belvitia.Api.IClientTokenProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Belvitia.Api.IClientTokenCallback callback = global::Java.Lang.Object.GetObject<Com.Belvitia.Api.IClientTokenCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.GetClientToken (callback);
		}
#pragma warning restore 0169

		IntPtr id_getClientToken_Lcom_belvitia_api_ClientTokenCallback_;
		public unsafe void GetClientToken (Com.Belvitia.Api.IClientTokenCallback callback)
		{
			// The method ID is looked up on first call and cached per instance; it is resolved
			// against class_ref, the concrete class.
			if (id_getClientToken_Lcom_belvitia_api_ClientTokenCallback_ == IntPtr.Zero)
				id_getClientToken_Lcom_belvitia_api_ClientTokenCallback_ = JNIEnv.GetMethodID (class_ref, "getClientToken", "(Lcom/belvitia/api/ClientTokenCallback;)V");
			// A single stack slot matches the one object parameter in the "(L…;)V" signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (callback);
			JNIEnv.CallVoidMethod  (Handle, id_getClientToken_Lcom_belvitia_api_ClientTokenCallback_, __args);
		}

	}
}
