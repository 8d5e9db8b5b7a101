using System;

// The other delegates this assembly uses are in Com.Belvitia.Api.GooglePay/src/JniMarshalDelegates.cs, linked in.
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
