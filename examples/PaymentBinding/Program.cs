// What a caller of the payment binding writes: a managed IHttpResponseCallback, handed to a
// BraintreeClient request. Here it runs on the Android runtime stand-in (stubs/Mono.Android): the
// Java side is absent, so the request reaches no SDK and no response comes back.
using System;
using Com.Belvitia.Api;

var context = new Android.Content.Context();
var client = new BraintreeClient(context, "sandbox_tokenization_key");
var callback = new PrintingCallback();
client.SendGET("v1/configuration", callback);
Console.WriteLine(callback.Called
    ? "The SDK answered."
    : "Request sent through the binding; with no Java side, no answer came back.");

sealed class PrintingCallback : Java.Lang.Object, IHttpResponseCallback
{
    public bool Called { get; private set; }

    public void OnResult(string responseBody, Java.Lang.Exception? httpError)
    {
        Called = true;
        Console.WriteLine(httpError == null ? responseBody : "HTTP error");
    }
}
