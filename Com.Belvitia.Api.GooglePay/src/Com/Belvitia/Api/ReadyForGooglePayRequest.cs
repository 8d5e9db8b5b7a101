using System;
using Java.Interop;
using Android.Runtime;

namespace Com.Belvitia.Api
{
	/// <summary>
	/// <para>Represents a request to verify if Google Pay is available.</para>
	/// </summary>
	/// <remarks>
	///  <para>Represents a request to verify if Google Pay is available.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/belvitia/api/ReadyForGooglePayRequest", DoNotGenerateAcw=true)]
	public class ReadyForGooglePayRequest : global::Java.Lang.Object
	{
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ReadyForGooglePayRequest (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{}

		/// <summary>
		/// <para>Represents a request to verify if Google Pay is available. </para>
		/// </summary>
		/// <remarks>
		///  <para>Represents a request to verify if Google Pay is available. </para>
		/// </remarks>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ReadyForGooglePayRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass created from Java already has a handle, so the Java constructor must not
			// run a second time.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing the runtime type lets a managed subclass get its own Java peer class instead
			// of this one.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The local reference is handed over here, before FinishCreateInstance, so the object
			// owns a valid handle when registration completes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		static Delegate? cb_isExistingPaymentMethodRequired;
		static Delegate GetIsExistingPaymentMethodRequiredHandler ()
		{
			// The delegate is cached in a static field so it is built once and is not collected
			// while Java still holds the native method.
			cb_isExistingPaymentMethodRequired ??= JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsExistingPaymentMethodRequired);

			return cb_isExistingPaymentMethodRequired;
		}

		static bool n_IsExistingPaymentMethodRequired (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls in with a borrowed reference, so ownership is not transferred and the
			// caller's reference stays valid.
			var __this = global::Java.Lang.Object.GetObject<Com.Belvitia.Api.ReadyForGooglePayRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ExistingPaymentMethodRequired;
		}

		static Delegate? cb_setExistingPaymentMethodRequired_Z;
		static Delegate GetSetExistingPaymentMethodRequired_ZHandler ()
		{
			cb_setExistingPaymentMethodRequired_Z ??= JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetExistingPaymentMethodRequired_Z);

			return cb_setExistingPaymentMethodRequired_Z;
		}

		static void n_SetExistingPaymentMethodRequired_Z (IntPtr jnienv, IntPtr native__this, bool existingPaymentMethodRequired)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Belvitia.Api.ReadyForGooglePayRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigning through the virtual property routes a Java call into any managed override
			// of the setter.
			__this.ExistingPaymentMethodRequired = existingPaymentMethodRequired;
		}

		/// <summary>
		/// <para>Represents whether a complete payment method is needed or not. This determines the scope of the ready-to-pay check.</para>
		/// </summary>
		/// <remarks>
		///  <para>Represents whether a complete payment method is needed or not. This determines the scope of the ready-to-pay check.</para>
		/// </remarks>
		public virtual unsafe bool ExistingPaymentMethodRequired {
			[Register ("isExistingPaymentMethodRequired", "()Z", "GetIsExistingPaymentMethodRequiredHandler")]
			get {
				const string __id = "isExistingPaymentMethodRequired.()Z";
				// Virtual dispatch goes through Java, so a Java subclass override of
				// isExistingPaymentMethodRequired is honoured.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setExistingPaymentMethodRequired", "(Z)V", "GetSetExistingPaymentMethodRequired_ZHandler")]
			set {
				const string __id = "setExistingPaymentMethodRequired.(Z)V";
				// One stack slot holds the single boolean argument; it must match the "(Z)V"
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The JNI class name must match the Register attribute above, or member lookups fail at
		/// run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/ReadyForGooglePayRequest", typeof (ReadyForGooglePayRequest));

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	}
}
