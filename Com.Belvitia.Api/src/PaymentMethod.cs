/*
 * Binds the abstract Java class com/belvitia/api/PaymentMethod to managed code in both directions.
 * Managed calls reach Java through the static _members table. Virtual members (BuildJSON,
 * WriteToParcel, ApiPath) name a handler in their Register attribute, so Java calls on a managed
 * subclass are routed back to its overrides. The non-virtual setters and BuildMetadataJSON only
 * call into Java. Each constructor either adopts an existing handle or creates the Java object in
 * two steps around SetHandle. The nested Companion class wraps the Java static Companion field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']"
	[Register ("com/belvitia/api/PaymentMethod", DoNotGenerateAcw=true)]
	public abstract class PaymentMethod : Java.Lang.Object
	{
		/// <summary>
		/// Class handle of PaymentMethod from the shared peer members; "new" hides the inherited
		/// static of the same name.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Always the PaymentMethod class itself, unlike the interface invokers, which use the
		/// object's runtime class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used when a Java object already exists; the peer adopts the handle according to transfer
		/// and creates nothing.
		/// </summary>
		protected PaymentMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='<init>' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PaymentMethod () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero only when this peer is being attached to an existing Java
			// instance; in that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;


			try {
				// Passes the runtime type so that, for a managed subclass, the Java instance is
				// made for that subclass rather than for PaymentMethod.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The peer takes ownership of the local reference returned by StartCreateInstance.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				 // Finishes construction by running the "()V" constructor; it comes after
				 // SetHandle because it needs this peer's handle.
				 _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='<init>' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		protected unsafe PaymentMethod (global::Android.OS.Parcel? parcel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (parcel);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", this.GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
			} finally {
				// Only the parcel's handle is in the argument array, so the parcel is kept alive
				// until the Java constructor has returned.
				global::System.GC.KeepAlive (parcel);
			}
		}
		static Delegate? cb_getApiPath;
#pragma warning disable 0169
		static Delegate GetGetApiPathHandler ()
		{
			if (cb_getApiPath == null)
				cb_getApiPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetApiPath);
			return cb_getApiPath;
		}

		/// <summary>
		/// Java calls this when getApiPath runs on a managed subclass; the managed string becomes a
		/// new Java string returned as a local reference.
		/// </summary>
		static IntPtr n_GetApiPath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Belvitia.Api.PaymentMethod __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.PaymentMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ApiPath);
		}
#pragma warning restore 0169

		static Delegate? cb_buildJSON;
#pragma warning disable 0169
		static Delegate GetBuildJSONHandler ()
		{
			if (cb_buildJSON == null)
				cb_buildJSON = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_BuildJSON);
			return cb_buildJSON;
		}

		static IntPtr n_BuildJSON (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Belvitia.Api.PaymentMethod __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.PaymentMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands back a local reference to the override's JSONObject for the
			// Java caller.
			return JNIEnv.ToLocalJniHandle (__this.BuildJSON ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='buildJSON' and count(parameter)=0]"
		[Register ("buildJSON", "()Lorg/json/JSONObject;", "GetBuildJSONHandler")]
		public virtual unsafe global::Org.Json.JSONObject? BuildJSON ()
		{
			// The id string is the method name and its JNI signature joined by a dot, used as the
			// lookup key in _members.
			const string __id = "buildJSON.()Lorg/json/JSONObject;";
			// A virtual call, so the most-derived Java implementation runs; a managed override is
			// reached only through GetBuildJSONHandler.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The returned local reference is transferred to the managed wrapper, so it is not
			// leaked.
			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='buildMetadataJSON' and count(parameter)=0]"
		[Register ("buildMetadataJSON", "()Lorg/json/JSONObject;", "")]
		public unsafe global::Org.Json.JSONObject? BuildMetadataJSON ()
		{
			const string __id = "buildMetadataJSON.()Lorg/json/JSONObject;";
			// Non-virtual call with no registered handler, so PaymentMethod's own
			// buildMetadataJSON always runs and managed code cannot override it.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='setIntegration' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setIntegration", "(Ljava/lang/String;)V", "")]
		public unsafe void SetIntegration (string? integration)
		{
			// A Java string is created for the argument, and the finally block deletes it even if
			// the call throws; the same pattern is used in SetSessionId and SetSource.
			IntPtr native_integration = JNIEnv.NewString (integration);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_integration);
				// Non-virtual, like the other two setters, so subclasses cannot intercept it from
				// either side.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setIntegration.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_integration);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='setSessionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSessionId", "(Ljava/lang/String;)V", "")]
		public unsafe void SetSessionId (string? sessionId)
		{
			IntPtr native_sessionId = JNIEnv.NewString (sessionId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sessionId);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSessionId.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sessionId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='setSource' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSource", "(Ljava/lang/String;)V", "")]
		public unsafe void SetSource (string? source)
		{
			IntPtr native_source = JNIEnv.NewString (source);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_source);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSource.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_source);
			}
		}
		static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java passes the flags as a plain int, which is cast back to ParcelableWriteFlags; dest
		/// is asserted non-null before the managed override runs.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			global::Com.Belvitia.Api.PaymentMethod __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.PaymentMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Parcel? dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (dest!, flags);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (dest);
				// The enum goes to Java as its int value, matching the "I" in the signature.
				__args [1] = new JniArgumentValue ((int) flags);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			} finally {
				// Keeps dest reachable until the Java call returns, since only its handle sits in
				// the argument array.
				global::System.GC.KeepAlive (dest);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/method[@name='getApiPath' and count(parameter)=0]"
		public abstract global::System.String? ApiPath {
			[Register ("getApiPath", "()Ljava/lang/String;", "GetGetApiPathHandler")]
			get;
		}

		/// <summary>
		/// The shared peer-member table that class_ref, ThresholdClass and every invoke above go
		/// through.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/PaymentMethod", typeof (PaymentMethod));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/field[@name='Companion']"
		[Register ("Companion")]
		public static global::Com.Belvitia.Api.PaymentMethod.Companion CompanionField {
			// Reads the Java static field on every access and wraps the local reference it
			// returns.
			get {
				const string __id = "Companion.Lcom/belvitia/api/PaymentMethod$Companion;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.PaymentMethod.Companion> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/class[@name='Companion']"
		[global::Android.Runtime.Register ("com/belvitia/api/PaymentMethod$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/PaymentMethod$Companion", typeof (Companion));

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belvitia.api']/class[@name='PaymentMethod']/class[@name='Companion']/constructor[@name='PaymentMethod.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same two-step creation as PaymentMethod's constructors. The marker is only
				// passed through, and the finally block keeps it alive until the Java constructor
				// returns.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_constructor_marker);
					var __o = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this.GetType (), __args);
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

		}
	}
}
