/*
 * Exposes a Java client class to .NET by passing each constructor, property and method across JNI
 * to the matching Java member, named by its Java name and JNI type signature. Every member goes
 * through the one static _members table, which is bound to the Java class name and resolves
 * members by those name and signature strings. Arguments become JniArgumentValue entries in a
 * stack buffer. Java strings are created before each call and released afterward, and managed
 * arguments are kept reachable until the call returns. Overridable members also carry a static n_
 * entry point and a cached delegate, so calls made from Java reach a managed override. The nested
 * Companion type wraps the Java class's static companion object, which is reached through
 * CompanionField.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']"
	[global::Android.Runtime.Register ("com/belvitia/api/BraintreeClient", DoNotGenerateAcw=true)]
	public class BraintreeClient : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/field[@name='Companion']"
		[Register ("Companion")]
		public static global::Com.Belvitia.Api.BraintreeClient.Companion CompanionField {
			// Every read goes back to Java for the static field, so there is no cached value here;
			// reads made at different times get whatever object the field holds at that moment.
			get {
				// The field is looked up by name plus its JNI type descriptor, joined with a dot.
				// A mismatch in either part makes the lookup fail at run time rather than at build
				// time. GetObjectValue yields a local reference; TransferLocalRef hands that
				// reference to the wrapper so it is not leaked.
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BraintreeClient.Companion> (_members.StaticFields.GetObjectValue ("Companion.Lcom/belvitia/api/BraintreeClient$Companion;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the base class_ref with the handle of this Java class as resolved by _members, so
		/// code that asks this type for its class gets the subclass rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own table makes inherited Java.Lang.Object members resolve against
		/// this Java class instead of the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The binding runtime compares an instance against this class handle to tell whether it is
		/// exactly this Java class or a subclass, and it picks virtual or direct dispatch from
		/// that.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// This is the managed counterpart of ThresholdClass. A managed subclass has a different
		/// runtime type from this one, and the runtime uses that difference to route virtual calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one returned from a Java call. The
		/// ownership flag tells the base class whether to take over, copy or merely borrow the
		/// incoming reference.
		/// </summary>
		protected BraintreeClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object from a context and a token provider. Both arguments are passed
		/// as JNI object references, and a null argument is sent to Java as null.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/belvitia/api/ClientTokenProvider;)V", "")]
		public unsafe BraintreeClient (global::Android.Content.Context? context, global::Com.Belvitia.Api.IClientTokenProvider? clientTokenProvider)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle at this point means a Java object is already bound to this
			// wrapper, as when Java itself started the construction. In that case no second Java
			// object may be created.
			if (Handle != IntPtr.Zero)
				return;

			// The try/finally makes sure the arguments stay alive even if the Java constructor
			// throws.
			try {
				// The argument buffer lives on the stack and lasts only for this call. Its length
				// must match the count of parameters in the signature string, which is two here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context becomes a zero handle, which JNI reads as Java null. Whether null
				// is accepted is up to the Java constructor.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((clientTokenProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clientTokenProvider).Handle);
				// StartCreateInstance produces the Java object for the wrapper's runtime type,
				// which can be a managed subclass rather than this class. The signature string
				// selects which Java constructor overload is used.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/belvitia/api/ClientTokenProvider;)V", GetType (), __args);
				// SetHandle binds the new Java object to this wrapper and takes ownership of the
				// local reference. The next step needs this, because FinishCreateInstance operates
				// on this wrapper's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same arguments when the previous step only
				// allocated the object. The order Start, SetHandle, Finish must be kept.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/belvitia/api/ClientTokenProvider;)V", this, __args);
			} finally {
				// Keeps the managed peers reachable until the JNI call has finished, so a
				// collection cannot release their Java references while the raw handles are still
				// in the argument buffer.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (clientTokenProvider);
			}
		}

		/// <summary>
		/// Same as the two-argument form, with a Java string added for the third constructor
		/// parameter.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/belvitia/api/ClientTokenProvider;Ljava/lang/String;)V", "")]
		public unsafe BraintreeClient (global::Android.Content.Context? context, global::Com.Belvitia.Api.IClientTokenProvider? clientTokenProvider, string? returnUrlScheme)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is created before the try block and released in the finally block.
			// It is a raw local reference, so it needs no KeepAlive.
			IntPtr native_returnUrlScheme = JNIEnv.NewString (returnUrlScheme);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((clientTokenProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clientTokenProvider).Handle);
				__args [2] = new JniArgumentValue (native_returnUrlScheme);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/belvitia/api/ClientTokenProvider;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/belvitia/api/ClientTokenProvider;Ljava/lang/String;)V", this, __args);
			} finally {
				// Local references take up slots in a limited per-thread JNI table, so this one is
				// deleted even when the constructor throws.
				JNIEnv.DeleteLocalRef (native_returnUrlScheme);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (clientTokenProvider);
			}
		}

		/// <summary>
		/// Builds the Java object from a context and a string, without a token provider.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe BraintreeClient (global::Android.Content.Context? context, string? authorization)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Creates a Java copy of the string. Any later change to the .NET string does not
			// reach Java.
			IntPtr native_authorization = JNIEnv.NewString (authorization);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_authorization);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the context needs KeepAlive here, because the string argument is a raw
				// handle that is deleted right here.
				JNIEnv.DeleteLocalRef (native_authorization);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Takes a context and two strings. Each string gets its own local reference, and both are
		/// deleted in the finally block.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe BraintreeClient (global::Android.Content.Context? context, string? authorization, string? returnUrlScheme)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are created before the try block. If the second creation throws, the
			// first local reference is not reached by the finally block, and it is freed only when
			// the thread's JNI frame ends.
			IntPtr native_authorization = JNIEnv.NewString (authorization);
			IntPtr native_returnUrlScheme = JNIEnv.NewString (returnUrlScheme);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_authorization);
				__args [2] = new JniArgumentValue (native_returnUrlScheme);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// The strings are deleted in the order they were made. The order does not matter,
				// but both deletes are needed.
				JNIEnv.DeleteLocalRef (native_authorization);
				JNIEnv.DeleteLocalRef (native_returnUrlScheme);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Builds the Java object from a single options object. The Java constructor alone decides
		/// how that options object is used.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register (".ctor", "(Lcom/belvitia/api/BraintreeOptions;)V", "")]
		public unsafe BraintreeClient (global::Com.Belvitia.Api.BraintreeOptions? options)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As elsewhere, a null options value is sent to Java as null.
				__args [0] = new JniArgumentValue ((options == null) ? IntPtr.Zero : ((global::Java.Lang.Object) options).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/belvitia/api/BraintreeOptions;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/belvitia/api/BraintreeOptions;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (options);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getApplicationContext' and count(parameter)=0]"
		public unsafe global::Android.Content.Context? ApplicationContext {
			// The getter calls the Java getApplicationContext directly on this class, so an
			// override in a Java subclass is bypassed.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::Android.Runtime.Register ("getApplicationContext", "()Landroid/content/Context;", "")]
			get {
				// The id is the Java method name and its JNI signature, joined with a dot.
				// _members uses this exact string to find the method, so it must match the Java
				// declaration character for character.
				const string __id = "getApplicationContext.()Landroid/content/Context;";
				// A nonvirtual call with a null argument buffer, because the Java method takes no
				// parameters.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned local reference is handed to the wrapper object. The result may be
				// a wrapper shared with other code that holds the same Java object.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getAuthorization' and count(parameter)=1 and parameter[1][@type='com.belvitia.api.AuthorizationCallback']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("getAuthorization", "(Lcom/belvitia/api/AuthorizationCallback;)V", "")]
		public unsafe void GetAuthorization (global::Com.Belvitia.Api.IAuthorizationCallback? callback)
		{
			// Passes the callback to Java and returns right away with no value. Any result reaches
			// the caller only through the callback, and on whatever thread the Java side uses.
			const string __id = "getAuthorization.(Lcom/belvitia/api/AuthorizationCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The callback interface is cast to Java.Lang.Object to get its handle. This works
				// only because implementations of these binding interfaces derive from
				// Java.Lang.Object.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// The call is nonvirtual, and this method has no connector. An override in a Java
				// subclass is therefore not reached through this wrapper.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// The callback must stay reachable after this point too, or Java will hold a
				// reference to a peer whose managed side can be collected. KeepAlive covers only
				// the call itself.
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getIntegrationType' and count(parameter)=0]"
		public unsafe string? IntegrationType {
			// Each read is a fresh JNI call. The value is not cached on the managed side.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::Android.Runtime.Register ("getIntegrationType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIntegrationType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString turns the Java string into a .NET string and, because of
				// TransferLocalRef, also deletes the local reference that the call returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getSessionId' and count(parameter)=0]"
		public unsafe string? SessionId {
			// Like IntegrationType, this reads the Java getter on every access and copies the
			// result into a new .NET string.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::Android.Runtime.Register ("getSessionId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSessionId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The string conversion also frees the returned reference, so nothing else here
				// needs cleanup.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='assertCanPerformBrowserSwitch' and count(parameter)=2 and parameter[1][@type='androidx.fragment.app.FragmentActivity'] and parameter[2][@type='int']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("assertCanPerformBrowserSwitch", "(Landroidx/fragment/app/FragmentActivity;I)V", "")]
		public unsafe void AssertCanPerformBrowserSwitch (global::AndroidX.Fragment.App.FragmentActivity activity, int requestCode)
		{
			// A void Java method that takes an activity and an int request code. Any failure the
			// Java side raises surfaces as a Java exception crossing into .NET.
			const string __id = "assertCanPerformBrowserSwitch.(Landroidx/fragment/app/FragmentActivity;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				// The int is passed by value as a JNI int, with no conversion.
				__args [1] = new JniArgumentValue (requestCode);
				// The activity parameter is not nullable in the signature, yet a null is still
				// passed on as Java null, and the Java method handles it.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (activity);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='clearActiveBrowserSwitchRequests' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("clearActiveBrowserSwitchRequests", "(Landroid/content/Context;)V", "")]
		public unsafe void ClearActiveBrowserSwitchRequests (global::Android.Content.Context? context)
		{
			// Forwards a context to the Java method, which takes a context of its own rather than
			// using one stored on the instance.
			const string __id = "clearActiveBrowserSwitchRequests.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Holds the delegate that Java calls when the Java-side deliverBrowserSwitchResult runs on
		/// an object whose class has a managed override. It is built once and reused.
		/// </summary>
		static Delegate? cb_deliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method through the third argument of the Register attribute on
		/// DeliverBrowserSwitchResult. Renaming it without updating that argument breaks
		/// registration.
		/// </summary>
		static Delegate GetDeliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_Handler ()
		{
			// The delegate is created on first use. JNINativeWrapper.CreateDelegate wraps the
			// static method so that a managed exception is turned into a Java one instead of
			// crossing JNI.
			if (cb_deliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_ == null)
				cb_deliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_DeliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_);
			return cb_deliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_;
		}

		/// <summary>
		/// The entry point Java calls. It receives the JNI environment, the Java object and the
		/// activity argument as raw handles, and returns a raw handle.
		/// </summary>
		static IntPtr n_DeliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			// DoNotTransfer is used because these references belong to the JNI caller and must not
			// be deleted by the wrapper.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BraintreeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The null-forgiving operator assumes Java passed a non-null activity. A null would
			// reach the managed method as null.
			var activity = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.FragmentActivity> (native_activity, JniHandleOwnership.DoNotTransfer)!;
			// A virtual call, so a managed subclass override runs here. That is why this entry
			// point exists.
			var __ret = __this.DeliverBrowserSwitchResult (activity);
			// The result goes back to Java as a new local reference. A null result is returned as
			// a zero handle.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='deliverBrowserSwitchResult' and count(parameter)=1 and parameter[1][@type='androidx.fragment.app.FragmentActivity']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("deliverBrowserSwitchResult", "(Landroidx/fragment/app/FragmentActivity;)Lcom/belvitia/api/BrowserSwitchResult;", "GetDeliverBrowserSwitchResult_Landroidx_fragment_app_FragmentActivity_Handler")]
		public virtual unsafe global::Com.Belvitia.Api.BrowserSwitchResult? DeliverBrowserSwitchResult (global::AndroidX.Fragment.App.FragmentActivity activity)
		{
			// This method can be overridden in managed code. Calls from .NET come through here,
			// and calls from Java come through the n_ entry point above.
			const string __id = "deliverBrowserSwitchResult.(Landroidx/fragment/app/FragmentActivity;)Lcom/belvitia/api/BrowserSwitchResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				// A virtual invoke dispatches through the Java object's class, so an override,
				// whether in Java or in a managed subclass, is the one that runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned local reference becomes owned by the wrapper. If Java returns null,
				// the method returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BrowserSwitchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (activity);
			}
		}

		/// <summary>
		/// The cached delegate for the overridable deliverBrowserSwitchResultFromNewTask. It takes
		/// a context where the method above takes an activity.
		/// </summary>
		static Delegate? cb_deliverBrowserSwitchResultFromNewTask_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the connector string on DeliverBrowserSwitchResultFromNewTask. The two names
		/// must stay in sync.
		/// </summary>
		static Delegate GetDeliverBrowserSwitchResultFromNewTask_Landroid_content_Context_Handler ()
		{
			// The cast selects a delegate shape of two pointers plus one object argument and an
			// object return, which matches the n_ method's signature.
			if (cb_deliverBrowserSwitchResultFromNewTask_Landroid_content_Context_ == null)
				cb_deliverBrowserSwitchResultFromNewTask_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_DeliverBrowserSwitchResultFromNewTask_Landroid_content_Context_);
			return cb_deliverBrowserSwitchResultFromNewTask_Landroid_content_Context_;
		}

		/// <summary>
		/// Java calls this to reach a managed override. It mirrors the activity form, but with a
		/// context argument.
		/// </summary>
		static IntPtr n_DeliverBrowserSwitchResultFromNewTask_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BraintreeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The context is borrowed from the caller, so no ownership passes to the wrapper.
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the managed virtual method, which can be an override in a managed
			// subclass.
			var __ret = __this.DeliverBrowserSwitchResultFromNewTask (context);
			// The returned object gets a fresh local reference for Java to consume.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='deliverBrowserSwitchResultFromNewTask' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("deliverBrowserSwitchResultFromNewTask", "(Landroid/content/Context;)Lcom/belvitia/api/BrowserSwitchResult;", "GetDeliverBrowserSwitchResultFromNewTask_Landroid_content_Context_Handler")]
		public virtual unsafe global::Com.Belvitia.Api.BrowserSwitchResult? DeliverBrowserSwitchResultFromNewTask (global::Android.Content.Context context)
		{
			// Overridable in managed code. The result comes from the Java implementation unless a
			// subclass overrides this method.
			const string __id = "deliverBrowserSwitchResultFromNewTask.(Landroid/content/Context;)Lcom/belvitia/api/BrowserSwitchResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Virtual dispatch, matching the connector set up above.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BrowserSwitchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getBrowserSwitchResult' and count(parameter)=1 and parameter[1][@type='androidx.fragment.app.FragmentActivity']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("getBrowserSwitchResult", "(Landroidx/fragment/app/FragmentActivity;)Lcom/belvitia/api/BrowserSwitchResult;", "")]
		public unsafe global::Com.Belvitia.Api.BrowserSwitchResult? GetBrowserSwitchResult (global::AndroidX.Fragment.App.FragmentActivity activity)
		{
			// Unlike DeliverBrowserSwitchResult, this has no connector and is invoked
			// nonvirtually, so a managed override cannot replace it.
			const string __id = "getBrowserSwitchResult.(Landroidx/fragment/app/FragmentActivity;)Lcom/belvitia/api/BrowserSwitchResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				// A direct call to this class's Java implementation with the activity handle.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BrowserSwitchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (activity);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getBrowserSwitchResultFromNewTask' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("getBrowserSwitchResultFromNewTask", "(Landroid/content/Context;)Lcom/belvitia/api/BrowserSwitchResult;", "")]
		public unsafe global::Com.Belvitia.Api.BrowserSwitchResult? GetBrowserSwitchResultFromNewTask (global::Android.Content.Context context)
		{
			// The context-based counterpart of GetBrowserSwitchResult. It is also nonvirtual and
			// cannot be overridden from managed code.
			const string __id = "getBrowserSwitchResultFromNewTask.(Landroid/content/Context;)Lcom/belvitia/api/BrowserSwitchResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Returns whatever the Java method returns, wrapped. A Java null becomes null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BrowserSwitchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// The cached delegate for the overridable getConfiguration, which returns void and takes
		/// one callback.
		/// </summary>
		static Delegate? cb_getConfiguration_Lcom_belvitia_api_ConfigurationCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on GetConfiguration. The runtime calls it when binding
		/// the native method.
		/// </summary>
		static Delegate GetGetConfiguration_Lcom_belvitia_api_ConfigurationCallback_Handler ()
		{
			// The void delegate shape fits a method with one object argument and no return value.
			if (cb_getConfiguration_Lcom_belvitia_api_ConfigurationCallback_ == null)
				cb_getConfiguration_Lcom_belvitia_api_ConfigurationCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetConfiguration_Lcom_belvitia_api_ConfigurationCallback_);
			return cb_getConfiguration_Lcom_belvitia_api_ConfigurationCallback_;
		}

		/// <summary>
		/// Java calls this when getConfiguration runs on an object whose class has a managed
		/// override. The call returns nothing to Java.
		/// </summary>
		static void n_GetConfiguration_Lcom_belvitia_api_ConfigurationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BraintreeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The callback handle is wrapped as the managed interface. For a Java-implemented
			// callback, this yields a wrapper that calls back into Java.
			var __callback = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IConfigurationCallback> (native__callback, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed override, which may in turn call the Java base implementation.
			__this.GetConfiguration (__callback);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getConfiguration' and count(parameter)=1 and parameter[1][@type='com.belvitia.api.ConfigurationCallback']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("getConfiguration", "(Lcom/belvitia/api/ConfigurationCallback;)V", "GetGetConfiguration_Lcom_belvitia_api_ConfigurationCallback_Handler")]
		public virtual unsafe void GetConfiguration (global::Com.Belvitia.Api.IConfigurationCallback? callback)
		{
			// Hands the callback to Java. The configuration is delivered later through the
			// callback, not as a return value.
			const string __id = "getConfiguration.(Lcom/belvitia/api/ConfigurationCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// A virtual void invoke. An override in a subclass runs instead of the base
				// implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='getManifestActivityInfo' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("getManifestActivityInfo", "(Ljava/lang/Class;)Landroid/content/pm/ActivityInfo;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T" })]
		public unsafe global::Android.Content.PM.ActivityInfo? GetManifestActivityInfo (global::Java.Lang.Class? klass)
		{
			// The Java method is generic over T, but the type parameter is erased, so any
			// Java.Lang.Class can be passed.
			const string __id = "getManifestActivityInfo.(Ljava/lang/Class;)Landroid/content/pm/ActivityInfo;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The class object is passed as a plain object reference, and null becomes Java
				// null.
				__args [0] = new JniArgumentValue ((klass == null) ? IntPtr.Zero : ((global::Java.Lang.Object) klass).Handle);
				// Returns the Java method's result directly, as the Android ActivityInfo wrapper.
				// The lookup logic is on the Java side.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.PM.ActivityInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (klass);
			}
		}

		/// <summary>
		/// The cached delegate for the overridable, parameterless invalidateClientToken.
		/// </summary>
		static Delegate? cb_invalidateClientToken;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on InvalidateClientToken.
		/// </summary>
		static Delegate GetInvalidateClientTokenHandler ()
		{
			// The delegate shape has two pointers and no return, because the Java method takes and
			// returns nothing.
			if (cb_invalidateClientToken == null)
				cb_invalidateClientToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InvalidateClientToken);
			return cb_invalidateClientToken;
		}

		/// <summary>
		/// The entry point for Java calls to invalidateClientToken on an object that has a managed
		/// override.
		/// </summary>
		static void n_InvalidateClientToken (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BraintreeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed virtual method. Any exception it throws is turned into a Java
			// exception by the wrapper delegate.
			__this.InvalidateClientToken ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='invalidateClientToken' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("invalidateClientToken", "()V", "GetInvalidateClientTokenHandler")]
		public virtual unsafe void InvalidateClientToken ()
		{
			// The method takes no arguments, so no buffer or cleanup is needed and there is no try
			// block.
			const string __id = "invalidateClientToken.()V";
			// A virtual invoke with a null argument pointer. An override in a subclass replaces
			// this base behavior.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='isUrlSchemeDeclaredInAndroidManifest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Class&lt;T&gt;']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("isUrlSchemeDeclaredInAndroidManifest", "(Ljava/lang/String;Ljava/lang/Class;)Z", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T" })]
		public unsafe bool IsUrlSchemeDeclaredInAndroidManifest (string? urlScheme, global::Java.Lang.Class? klass)
		{
			// Asks the Java side whether the given scheme is declared for the given class. The
			// answer comes entirely from the Java implementation.
			const string __id = "isUrlSchemeDeclaredInAndroidManifest.(Ljava/lang/String;Ljava/lang/Class;)Z";
			// The string becomes a Java local reference for the call and is deleted in the finally
			// block.
			IntPtr native_urlScheme = JNIEnv.NewString (urlScheme);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_urlScheme);
				__args [1] = new JniArgumentValue ((klass == null) ? IntPtr.Zero : ((global::Java.Lang.Object) klass).Handle);
				// The JNI boolean comes back already converted to a .NET bool.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The string reference is deleted and the class object is kept alive, so both
				// arguments stay valid through the call.
				JNIEnv.DeleteLocalRef (native_urlScheme);
				global::System.GC.KeepAlive (klass);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='launchesBrowserSwitchAsNewTask' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("launchesBrowserSwitchAsNewTask", "()Z", "")]
		public unsafe bool LaunchesBrowserSwitchAsNewTask ()
		{
			// The no-argument overload reads the current flag from Java, while the bool overload
			// below sets it. Both map to Java methods of the same name but with different
			// signatures.
			const string __id = "launchesBrowserSwitchAsNewTask.()Z";
			// A nonvirtual boolean call. A managed override of the setter does not change how this
			// getter is called.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// The cached delegate for the bool-taking launchesBrowserSwitchAsNewTask overload.
		/// </summary>
		static Delegate? cb_launchesBrowserSwitchAsNewTask_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the bool overload only. The getter overload has no
		/// connector.
		/// </summary>
		static Delegate GetLaunchesBrowserSwitchAsNewTask_ZHandler ()
		{
			if (cb_launchesBrowserSwitchAsNewTask_Z == null)
				cb_launchesBrowserSwitchAsNewTask_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_LaunchesBrowserSwitchAsNewTask_Z);
			return cb_launchesBrowserSwitchAsNewTask_Z;
		}

		/// <summary>
		/// Java calls this to reach a managed override of the setter. The flag arrives already
		/// converted to a .NET bool.
		/// </summary>
		static void n_LaunchesBrowserSwitchAsNewTask_Z (IntPtr jnienv, IntPtr native__this, bool launchesBrowserSwitchAsNewTask)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BraintreeClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual overload, which can be an override.
			__this.LaunchesBrowserSwitchAsNewTask (launchesBrowserSwitchAsNewTask);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='launchesBrowserSwitchAsNewTask' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("launchesBrowserSwitchAsNewTask", "(Z)V", "GetLaunchesBrowserSwitchAsNewTask_ZHandler")]
		public virtual unsafe void LaunchesBrowserSwitchAsNewTask (bool launchesBrowserSwitchAsNewTask)
		{
			// The only parameter is a value type, so no reference is created and no try/finally is
			// needed.
			const string __id = "launchesBrowserSwitchAsNewTask.(Z)V";
			// A one-slot buffer holds the boolean as a JNI value.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (launchesBrowserSwitchAsNewTask);
			// A virtual invoke, so a managed subclass can intercept the setter.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='parseBrowserSwitchResult' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Intent']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("parseBrowserSwitchResult", "(Landroid/content/Context;ILandroid/content/Intent;)Lcom/belvitia/api/BrowserSwitchResult;", "")]
		public unsafe global::Com.Belvitia.Api.BrowserSwitchResult? ParseBrowserSwitchResult (global::Android.Content.Context context, int requestCode, global::Android.Content.Intent? intent)
		{
			// Turns a request code and a result intent into a result object on the Java side. The
			// managed code does no parsing.
			const string __id = "parseBrowserSwitchResult.(Landroid/content/Context;ILandroid/content/Intent;)Lcom/belvitia/api/BrowserSwitchResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The request code is passed through unchanged as a JNI int.
				__args [1] = new JniArgumentValue (requestCode);
				__args [2] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				// A nonvirtual call with three arguments, in the same order as the signature:
				// context, int, intent.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.BrowserSwitchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both object arguments are kept alive until the call returns.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='reportCrash' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("reportCrash", "()Lkotlin/Unit;", "")]
		public unsafe global::Kotlin.Unit? ReportCrash ()
		{
			// The Java method returns Kotlin's Unit, so the result is a wrapper around that single
			// value and carries no data.
			const string __id = "reportCrash.()Lkotlin/Unit;";
			// A nonvirtual call with no arguments.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// The Unit reference is wrapped and owned like any other returned object.
			return global::Java.Lang.Object.GetObject<global::Kotlin.Unit> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='sendAnalyticsEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("sendAnalyticsEvent", "(Ljava/lang/String;)V", "")]
		public unsafe void SendAnalyticsEvent (string? eventName)
		{
			// Sends the name as a Java string. Whether and when anything is sent onward is up to
			// the Java side.
			const string __id = "sendAnalyticsEvent.(Ljava/lang/String;)V";
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_eventName);
				// A void call. The event name reference is freed right after it.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// The string needs no KeepAlive. Deleting its local reference is the only cleanup.
				JNIEnv.DeleteLocalRef (native_eventName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='sendGET' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.belvitia.api.HttpResponseCallback']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("sendGET", "(Ljava/lang/String;Lcom/belvitia/api/HttpResponseCallback;)V", "")]
		public unsafe void SendGET (string? url, global::Com.Belvitia.Api.IHttpResponseCallback? responseCallback)
		{
			// Passes a URL and a response callback. The response arrives only through the
			// callback, after this call has returned.
			const string __id = "sendGET.(Ljava/lang/String;Lcom/belvitia/api/HttpResponseCallback;)V";
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_url);
				__args [1] = new JniArgumentValue ((responseCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseCallback).Handle);
				// Returns as soon as the Java method returns, which does not mean the request has
				// completed.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// The URL string is released here. The callback must be kept reachable by the
				// caller until it fires.
				JNIEnv.DeleteLocalRef (native_url);
				global::System.GC.KeepAlive (responseCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='sendGraphQLPOST' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.belvitia.api.HttpResponseCallback']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("sendGraphQLPOST", "(Ljava/lang/String;Lcom/belvitia/api/HttpResponseCallback;)V", "")]
		public unsafe void SendGraphQLPOST (string? payload, global::Com.Belvitia.Api.IHttpResponseCallback? responseCallback)
		{
			// Like SendGET, but the single string is a payload rather than a URL, and the result
			// again comes back through the callback.
			const string __id = "sendGraphQLPOST.(Ljava/lang/String;Lcom/belvitia/api/HttpResponseCallback;)V";
			IntPtr native_payload = JNIEnv.NewString (payload);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_payload);
				__args [1] = new JniArgumentValue ((responseCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseCallback).Handle);
				// The Java method decides where the payload is posted. No address is passed from
				// here.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_payload);
				global::System.GC.KeepAlive (responseCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='sendPOST' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.belvitia.api.HttpResponseCallback']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("sendPOST", "(Ljava/lang/String;Ljava/lang/String;Lcom/belvitia/api/HttpResponseCallback;)V", "")]
		public unsafe void SendPOST (string? url, string? data, global::Com.Belvitia.Api.IHttpResponseCallback? responseCallback)
		{
			// Takes a URL, a body string and a callback, and returns before the response arrives.
			const string __id = "sendPOST.(Ljava/lang/String;Ljava/lang/String;Lcom/belvitia/api/HttpResponseCallback;)V";
			// Each string gets its own local reference. They are freed in the finally block in
			// creation order.
			IntPtr native_url = JNIEnv.NewString (url);
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_url);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue ((responseCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both string references are deleted even if the Java call throws, and the
				// callback is kept alive through the call.
				JNIEnv.DeleteLocalRef (native_url);
				JNIEnv.DeleteLocalRef (native_data);
				global::System.GC.KeepAlive (responseCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient']/method[@name='startBrowserSwitch' and count(parameter)=2 and parameter[1][@type='androidx.fragment.app.FragmentActivity'] and parameter[2][@type='com.belvitia.api.BrowserSwitchOptions']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
		[global::Android.Runtime.Register ("startBrowserSwitch", "(Landroidx/fragment/app/FragmentActivity;Lcom/belvitia/api/BrowserSwitchOptions;)V", "")]
		public unsafe void StartBrowserSwitch (global::AndroidX.Fragment.App.FragmentActivity activity, global::Com.Belvitia.Api.BrowserSwitchOptions? browserSwitchOptions)
		{
			// Forwards an activity and an options object to Java, which performs the switch. The
			// outcome is later read through the deliver, get or parse methods above.
			const string __id = "startBrowserSwitch.(Landroidx/fragment/app/FragmentActivity;Lcom/belvitia/api/BrowserSwitchOptions;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue ((browserSwitchOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) browserSwitchOptions).Handle);
				// A nonvirtual void call. Exceptions raised by the Java method surface in .NET.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both peers stay reachable until Java has returned.
				global::System.GC.KeepAlive (activity);
				global::System.GC.KeepAlive (browserSwitchOptions);
			}
		}

		/// <summary>
		/// Binds every lookup in this class to the Java class name and the managed type. This table
		/// is shared by all instances and members, and an error in the class name would make every
		/// lookup fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/BraintreeClient", typeof (global::Com.Belvitia.Api.BraintreeClient));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient.Companion']"
		[global::Android.Runtime.Register ("com/belvitia/api/BraintreeClient$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {

			/// <summary>
			/// Resolves to the Java nested class name, using the $ separator, not to the outer
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the companion wrapper its own member table, so its calls resolve against the
			/// nested Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle that the runtime uses to decide how calls on a companion instance
			/// are dispatched.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The companion class is sealed, so only this exact type is ever compared here.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so outside code gets a companion from CompanionField and not by wrapping a
			/// raw handle.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java constructor takes Kotlin's synthetic DefaultConstructorMarker. Calling it
			/// from .NET creates a companion object separate from the one in the outer class's
			/// static field.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// This skips creation when a Java object is already bound, as in the outer
				// constructors.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The marker argument is usually null. It is passed through as a plain object
					// reference.
					__args [0] = new JniArgumentValue ((_constructor_marker == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
					// Same Start, SetHandle, Finish sequence as the outer constructors, but
					// against the companion's own member table.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='BraintreeClient.Companion']/method[@name='isAnalyticsEnabled' and count(parameter)=1 and parameter[1][@type='com.belvitia.api.Configuration']]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method with concrete type of parameter(s), Members annotated with 'RequiresUnreferencedCodeAttribute' require unreferenced code", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050: Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "TODO: Needs to be fixed in Java.Interop and Mono.Android in upstream")]
			[global::Android.Runtime.Register ("isAnalyticsEnabled", "(Lcom/belvitia/api/Configuration;)Z", "")]
			public unsafe bool IsAnalyticsEnabled (global::Com.Belvitia.Api.Configuration? configuration)
			{
				// Called on a companion instance, usually the one from CompanionField. It asks
				// Java whether the given configuration allows analytics and returns the Java
				// answer.
				const string __id = "isAnalyticsEnabled.(Lcom/belvitia/api/Configuration;)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((configuration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configuration).Handle);
					// A nonvirtual boolean call. A null configuration is passed as Java null, and
					// the result depends on the Java method.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
					return __rm;
				} finally {
					global::System.GC.KeepAlive (configuration);
				}
			}

			/// <summary>
			/// The companion's own table, bound to the nested Java class name. It is separate from
			/// the outer _members, and the two must not be swapped.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/BraintreeClient$Companion", typeof (global::Com.Belvitia.Api.BraintreeClient.Companion));
		}
	}
}
