using System;
using Android.Runtime;

namespace Com.Belvitia.Api;

/// <summary>The kind of payment method chosen in the drop-in.</summary>
[Register("com/belvitia/api/DropInPaymentMethod", DoNotGenerateAcw = true)]
public partial class DropInPaymentMethod : Java.Lang.Object
{
    protected DropInPaymentMethod(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
}
