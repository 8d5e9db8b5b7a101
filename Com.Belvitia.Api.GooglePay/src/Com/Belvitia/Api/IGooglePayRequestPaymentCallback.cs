using System;
using Java.Interop;
using Android.Runtime;

namespace Com.Belvitia.Api {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.belvitia.api']/interface[@name='GooglePayRequestPaymentCallback']"
	[Register ("com/belvitia/api/GooglePayRequestPaymentCallback", "", "Com.Belvitia.Api.IGooglePayRequestPaymentCallbackInvoker")]
	public interface IGooglePayRequestPaymentCallback : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/interface[@name='GooglePayRequestPaymentCallback']/method[@name='onResult' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onResult", "(Ljava/lang/Exception;)V", "GetOnResult_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IGooglePayRequestPaymentCallbackInvoker, Com.Belvitia.Api.GooglePay")]
		void OnResult (global::Java.Lang.Exception? p0);
	}
}
