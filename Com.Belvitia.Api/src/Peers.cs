using System;
using Android.Runtime;

namespace Com.Belvitia.Api
{
	/// <summary>The merchant configuration that BraintreeClient fetches.</summary>
	[global::Android.Runtime.Register ("com/belvitia/api/Configuration", DoNotGenerateAcw=true)]
	public partial class Configuration : global::Java.Lang.Object {
		protected Configuration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>The result of a browser switch, read back when the app returns from the browser.</summary>
	[global::Android.Runtime.Register ("com/belvitia/api/BrowserSwitchResult", DoNotGenerateAcw=true)]
	public partial class BrowserSwitchResult : global::Java.Lang.Object {
		protected BrowserSwitchResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>Where and how a browser switch starts.</summary>
	[global::Android.Runtime.Register ("com/belvitia/api/BrowserSwitchOptions", DoNotGenerateAcw=true)]
	public partial class BrowserSwitchOptions : global::Java.Lang.Object {
		protected BrowserSwitchOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>What a BraintreeClient is built from.</summary>
	[global::Android.Runtime.Register ("com/belvitia/api/BraintreeOptions", DoNotGenerateAcw=true)]
	public partial class BraintreeOptions : global::Java.Lang.Object {
		protected BraintreeOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>The nonce of a tokenized payment method, sent to the merchant's server.</summary>
	[global::Android.Runtime.Register ("com/belvitia/api/PaymentMethodNonce", DoNotGenerateAcw=true)]
	public partial class PaymentMethodNonce : global::Java.Lang.Object {
		protected PaymentMethodNonce (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
