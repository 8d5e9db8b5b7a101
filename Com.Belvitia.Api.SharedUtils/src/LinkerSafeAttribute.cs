/*
 * Declares an empty, parameterless attribute applicable only to assemblies.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly)]
internal class LinkerSafeAttribute : Attribute
{
       public LinkerSafeAttribute ()
       {
       }
}
