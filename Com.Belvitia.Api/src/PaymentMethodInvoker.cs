/*
 * Gives the abstract PaymentMethod a concrete managed type, so a Java PaymentMethod object with no
 * managed subclass can still be wrapped and called. It adds only its own peer members, keyed to
 * the same Java class, and an ApiPath getter that calls into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api {
	[global::Android.Runtime.Register ("com/belvitia/api/PaymentMethod", DoNotGenerateAcw=true)]
	internal class PaymentMethodInvoker : PaymentMethod {

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}


		/// <summary>
		/// Keyed to the same Java class as PaymentMethod but to this managed type, so ThresholdType
		/// reports the invoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/PaymentMethod", typeof (PaymentMethodInvoker));

		public PaymentMethodInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		public unsafe override global::System.String? ApiPath {
			[Register ("getApiPath", "()Ljava/lang/String;", "GetGetApiPathHandler")]
			get {
				const string __id = "getApiPath.()Ljava/lang/String;";

				// Java's own getApiPath runs, so the concrete Java subclass supplies the value.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetString takes over the local string reference and frees it after conversion.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
