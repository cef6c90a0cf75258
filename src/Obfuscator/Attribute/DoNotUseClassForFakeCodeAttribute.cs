/*
 * Empty marker attribute restricted to classes; it has no members.
 */
using System;

namespace Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DoNotUseClassForFakeCodeAttribute : System.Attribute
    {
    }
}
