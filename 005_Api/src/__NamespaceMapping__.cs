using System;

internal delegate void _JniMarshal_PP_V(IntPtr jnienv, IntPtr klass);
