using System;
using Java.Interop;
using Android.Runtime;

namespace Com.Belvitia.Api {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.belvitia.api']/interface[@name='GooglePayListener']"
	[Register ("com/belvitia/api/GooglePayListener", "", "Com.Belvitia.Api.IGooglePayListenerInvoker")]
	public interface IGooglePayListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/interface[@name='GooglePayListener']/method[@name='onGooglePayFailure' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onGooglePayFailure", "(Ljava/lang/Exception;)V", "GetOnGooglePayFailure_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IGooglePayListenerInvoker, Com.Belvitia.Api.GooglePay")]
		void OnGooglePayFailure (global::Java.Lang.Exception? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/interface[@name='GooglePayListener']/method[@name='onGooglePaySuccess' and count(parameter)=1 and parameter[1][@type='com.belvitia.api.PaymentMethodNonce']]"
		[Register ("onGooglePaySuccess", "(Lcom/belvitia/api/PaymentMethodNonce;)V", "GetOnGooglePaySuccess_Lcom_belvitia_api_PaymentMethodNonce_Handler:Com.Belvitia.Api.IGooglePayListenerInvoker, Com.Belvitia.Api.GooglePay")]
		void OnGooglePaySuccess (global::Com.Belvitia.Api.PaymentMethodNonce? p0);
	}
}
