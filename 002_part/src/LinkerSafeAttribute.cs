using System;

/// <summary>
/// The attribute can only be applied at assembly level, once per assembly.
/// </summary>
[AttributeUsage (AttributeTargets.Assembly)]
internal class LinkerSafeAttribute : Attribute {
    public LinkerSafeAttribute ()
    {
    }
}
