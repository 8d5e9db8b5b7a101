// Part of the Android runtime stand-in (see Runtime.cs): the Android, AndroidX, Google Play,
// org.json and Kotlin classes that the binding names, as plain peers with no members.
using System;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
    }

    public class Intent : Java.Lang.Object
    {
    }
}

namespace Android.Content.PM
{
    public class ActivityInfo : Java.Lang.Object
    {
    }
}

namespace Android.OS
{
    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1
    }

    public interface IParcelable : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    public interface IParcelableCreator : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    public class Parcel : Java.Lang.Object
    {
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.Content.Context
    {
    }
}

namespace Android.Gms.Wallet
{
    public class PaymentMethodTokenizationParameters : Java.Lang.Object
    {
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
    }
}

namespace Kotlin
{
    public class Unit : Java.Lang.Object
    {
    }
}

namespace Kotlin.Jvm.Internal
{
    public class DefaultConstructorMarker : Java.Lang.Object
    {
    }
}
