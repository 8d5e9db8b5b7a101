/*
 * Declares the managed side of the Java ConfigurationCallback interface. Its Register attribute
 * gives the Java type name and names IConfigurationCallbackInvoker as the type that carries calls
 * between the two sides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
	/// <summary>
	/// Receives the configuration fetched by BraintreeClient.GetConfiguration, or the error that
	/// stopped it.
	/// </summary>
	[global::Android.Runtime.Register ("com/belvitia/api/ConfigurationCallback", "", "Com.Belvitia.Api.IConfigurationCallbackInvoker")]
	public partial interface IConfigurationCallback : IJavaObject, IJavaPeerable {
		/// <summary>
		/// The JNI signature takes a Configuration and a java.lang.Exception and returns void. Both
		/// parameters are nullable, so an implementation must handle either being absent.
		/// </summary>
		[global::Android.Runtime.Register ("onResult", "(Lcom/belvitia/api/Configuration;Ljava/lang/Exception;)V", "GetOnResult_Lcom_belvitia_api_Configuration_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IConfigurationCallbackInvoker, Com.Belvitia.Api")]
		void OnResult (global::Com.Belvitia.Api.Configuration? configuration, global::Java.Lang.Exception? error);
	}
}
