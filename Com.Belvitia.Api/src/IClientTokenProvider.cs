using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
	/// <summary>
	/// Supplies the client token on demand; the SDK calls getClientToken and waits for the callback.
	/// </summary>
	[global::Android.Runtime.Register ("com/belvitia/api/ClientTokenProvider", "", "Com.Belvitia.Api.IClientTokenProviderInvoker")]
	public partial interface IClientTokenProvider : IJavaObject, IJavaPeerable {
		[global::Android.Runtime.Register ("getClientToken", "(Lcom/belvitia/api/ClientTokenCallback;)V", "GetGetClientToken_Lcom_belvitia_api_ClientTokenCallback_Handler:Com.Belvitia.Api.IClientTokenProviderInvoker, Com.Belvitia.Api")]
		void GetClientToken (global::Com.Belvitia.Api.IClientTokenCallback callback);
	}

	/// <summary>
	/// Receives the client token, or the failure to get one, from an IClientTokenProvider.
	/// </summary>
	[global::Android.Runtime.Register ("com/belvitia/api/ClientTokenCallback", "", "")]
	public partial interface IClientTokenCallback : IJavaObject, IJavaPeerable {
	}

	/// <summary>
	/// Receives the authorization of a BraintreeClient.
	/// </summary>
	[global::Android.Runtime.Register ("com/belvitia/api/AuthorizationCallback", "", "")]
	public partial interface IAuthorizationCallback : IJavaObject, IJavaPeerable {
	}
}
