using System.Reflection;
using Android.Runtime;
using Com.Belvitia.Api;
using Xunit;

namespace VelroVio.Tests;

public class PaymentBindingTests
{
    sealed class RecordingCallback : Java.Lang.Object, IHttpResponseCallback
    {
        public string Body { get; private set; }

        public void OnResult(string responseBody, Java.Lang.Exception httpError) => Body = responseBody;
    }

    [Fact]
    public void Javas_onResult_reaches_the_managed_callback_through_the_handler_its_connector_names()
    {
        var callback = new RecordingCallback();
        var connector = typeof(IHttpResponseCallback).GetMethod(nameof(IHttpResponseCallback.OnResult))!
            .GetCustomAttribute<RegisterAttribute>()!.Connector.Split(':', ',');
        var invoker = typeof(IHttpResponseCallback).Assembly.GetType(connector[1].Trim())!;
        var handler = (Delegate)invoker.GetMethod(connector[0], BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, null)!;

        handler.DynamicInvoke(IntPtr.Zero, callback.Handle, JNIEnv.NewString("{\"configUrl\":\"v1/configuration\"}"), IntPtr.Zero);

        Assert.Equal("{\"configUrl\":\"v1/configuration\"}", callback.Body);
    }
}
