/*
 * Checks the Android bindings of the payment libraries: every connector in a [Register] attribute
 * has to name a static getter of a handler delegate, found by reflection the way the Android
 * runtime looks it up. One test calls the handler found for the callback's OnResult with JNI
 * handles and checks that the managed implementation gets the body. The other walks every type and
 * member of the three binding assemblies and collects each connector that fails to resolve, so one
 * run reports them all.
 */
using System.Reflection;
using Android.Runtime;
using Com.Belvitia.Api;
using Xunit;

namespace VelroVio.Tests;

public class PaymentBindingTests
{
    /// <summary>
    /// A managed implementation of the Java callback interface that keeps the last body and ignores
    /// the error.
    /// </summary>
    sealed class RecordingCallback : Java.Lang.Object, IHttpResponseCallback
    {
        public string Body { get; private set; }

        public void OnResult(string responseBody, Java.Lang.Exception httpError) => Body = responseBody;
    }

    // As the Android runtime does: "Handler:Type, Assembly" is resolved by its assembly-qualified
    // name, a bare "Handler" on the type that declares the member or on a base type of it.
    static Delegate Resolve(MemberInfo member, string connector)
    {
        // Splitting only at the first colon leaves the assembly-qualified name after it whole,
        // commas included.
        var parts = connector.Split(':', 2);
        // throwOnError makes a type name that cannot be loaded throw, and the second test records
        // that as unresolved.
        var type = parts.Length == 2 ? Type.GetType(parts[1], throwOnError: true)! : member.DeclaringType!;
        MethodInfo getter = null;
        // The getter is searched from the named type up through its base types, static, public or
        // not, and the first one found wins.
        for (var t = type; getter == null && t != null; t = t.BaseType)
            getter = t.GetMethod(parts[0], BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        if (getter == null)
            throw new MissingMethodException(type.FullName, parts[0]);
        // The getter takes no arguments and returns the handler delegate.
        return (Delegate)getter.Invoke(null, null)!;
    }

    [Fact]
    public void Javas_onResult_reaches_the_managed_callback_through_the_handler_its_connector_names()
    {
        var callback = new RecordingCallback();
        var method = typeof(IHttpResponseCallback).GetMethod(nameof(IHttpResponseCallback.OnResult))!;
        var handler = Resolve(method, method.GetCustomAttribute<RegisterAttribute>()!.Connector);

        // A handler takes the JNI environment pointer and the Java object's handle first, then the
        // Java arguments: here a new Java string for the body and a null pointer for the error.
        handler.DynamicInvoke(IntPtr.Zero, callback.Handle, JNIEnv.NewString("{\"configUrl\":\"v1/configuration\"}"), IntPtr.Zero);

        Assert.Equal("{\"configUrl\":\"v1/configuration\"}", callback.Body);
    }

    [Fact]
    public void Every_connector_of_SharedUtils_Api_and_DropIn_resolves_by_its_assembly_qualified_name()
    {
        var assemblies = new[] { typeof(IHttpResponseCallback), typeof(BraintreeClient), typeof(IDropInListener) }
            .Select(t => t.Assembly).ToList();
        // One type from each library picks its assembly; the names check that they are the
        // SharedUtils, core and DropIn bindings, in that order.
        Assert.Equal(new[] { "Com.Belvitia.Api.SharedUtils", "Com.Belvitia.Api", "Com.Belvitia.Api.DropIn" },
            assemblies.Select(a => a.GetName().Name));
        var unresolved = new List<string>();
        var resolved = 0;
        foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
        {
            // An interface's connector names its invoker type, which has to load from the
            // interface's own assembly.
            var invoker = type.GetCustomAttribute<RegisterAttribute>()?.Connector;
            if (type.IsInterface && !string.IsNullOrEmpty(invoker)
                && Type.GetType($"{invoker}, {type.Assembly.GetName().Name}") == null)
                unresolved.Add($"{type.Name}: {invoker}");
            // DeclaredOnly keeps inherited members from being checked again under each derived
            // type.
            var members = type.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static
                | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var member in members)
            {
                var connector = member.GetCustomAttribute<RegisterAttribute>()?.Connector;
                if (string.IsNullOrEmpty(connector))
                    continue;
                try
                {
                    Assert.NotNull(Resolve(member, connector));
                    resolved++;
                }
                catch (Exception e)
                {
                    // GetBaseException unwraps the TargetInvocationException that the getter's
                    // Invoke wraps around any failure.
                    unresolved.Add($"{type.Name}.{member.Name}: {connector} ({e.GetBaseException().GetType().Name})");
                }
            }
        }

        Assert.Empty(unresolved);
        // This guards against a pass with almost nothing checked, for instance when no connector
        // is found at all.
        Assert.True(resolved > 20, $"only {resolved} connectors found");
    }
}
