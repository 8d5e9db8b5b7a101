/*
 * Wraps a Java com/belvitia/api/ConfigurationCallback so managed code can deliver a result to it
 * through JNI, and routes Java calls into managed implementations. The constructor rejects handles
 * of another Java type. It then holds a global reference to the object's concrete class, which
 * OnResult uses to find and cache its method ID. Dispose frees that reference once. The n_ handler
 * converts the receiver, configuration and exception handles into managed peers and forwards them
 * unchanged. The callback therefore sees exactly the combination of values and nulls that Java
 * sent.
 */
using System;
using Android.Runtime;

namespace Com.Belvitia.Api
{
	[global::Android.Runtime.Register ("com/belvitia/api/ConfigurationCallback", DoNotGenerateAcw=true)]
	internal class IConfigurationCallbackInvoker : global::Java.Lang.Object, Com.Belvitia.Api.IConfigurationCallback {
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.XAPeerMembers ("com/belvitia/api/ConfigurationCallback", typeof (IConfigurationCallbackInvoker));

		/// <summary>
		/// Handle of the ConfigurationCallback interface class, used only by Validate for the
		/// instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor creates it and
		/// Dispose releases and zeroes it.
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

		public static global::Com.Belvitia.Api.IConfigurationCallback? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IConfigurationCallback> (handle, transfer);
		}

		/// <summary>
		/// Evaluated before the base constructor, so a handle that is not a ConfigurationCallback
		/// fails with InvalidCastException, naming the actual class, and is never adopted.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.belvitia.api.ConfigurationCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete keeps a repeated Dispose from releasing the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IConfigurationCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class handle from GetObjectClass is local to this JNI frame, so a global copy is
			// kept and the local reference is freed immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_;
#pragma warning disable 0169
		/// <summary>
		/// The wrapped delegate is created once on first request and stored statically; later
		/// requests return the cached instance.
		/// </summary>
		static Delegate GetOnResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_Handler ()
		{
			if (cb_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_ == null)
				cb_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_);
			return cb_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_;
		}

		/// <summary>
		/// The configuration and error arrive as separate handles and are forwarded to the managed
		/// callback as they came, without being combined or checked.
		/// </summary>
		static void n_OnResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_configuration, IntPtr native_error)
		{
			// The receiver is asserted non-null, while configuration and error stay nullable,
			// matching the managed OnResult parameters.
			Com.Belvitia.Api.IConfigurationCallback __this = global::Java.Lang.Object.GetObject<Com.Belvitia.Api.IConfigurationCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			Com.Belvitia.Api.Configuration? configuration = global::Java.Lang.Object.GetObject<Com.Belvitia.Api.Configuration> (native_configuration, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Exception? error = global::Java.Lang.Object.GetObject<Java.Lang.Exception> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.OnResult (configuration, error);
		}
#pragma warning restore 0169

		IntPtr id_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_;
		public unsafe void OnResult (Com.Belvitia.Api.Configuration? configuration, Java.Lang.Exception? error)
		{
			// Lazily resolved against class_ref, the concrete class, and cached in this instance's
			// field after the first call.
			if (id_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onResult", "(Lcom/belvitia/api/Configuration;Ljava/lang/Exception;)V");
			// Argument order must follow the signature "(Configuration;Exception;)V":
			// configuration in slot 0, error in slot 1.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (configuration);
			__args [1] = new JValue (error);
			JNIEnv.CallVoidMethod  (Handle, id_onResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_, __args);
		}

	}
}
