/*
 * Binds a Java callback type as a managed interface whose one method takes a response string and a
 * nullable Java exception.
 */
using Android.Runtime;

namespace Com.Belvitia.Api
{
    [global::Android.Runtime.Register ("com/belvitia/api/HttpResponseCallback", "", "Com.Belvitia.Api.IHttpResponseCallbackInvoker")]
    public partial interface IHttpResponseCallback : global::Java.Interop.IJavaPeerable {
        /// <summary>
        /// Links the Java method signature to the handler that routes Java calls to this method.
        /// </summary>
        [global::Android.Runtime.Register ("onResult", "(Ljava/lang/String;Ljava/lang/Exception;)V", "GetOnResult_Ljava_lang_String_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IHttpResponseCallbackInvoker, Com.Belvitia.Api.SharedUtils")]
        void OnResult (string responseBody, global::Java.Lang.Exception? httpError);
    }
}
