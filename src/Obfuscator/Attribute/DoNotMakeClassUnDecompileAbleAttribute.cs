/*
 * An attribute that can be applied only to classes and carries no data.
 */
using System;

namespace Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DoNotMakeClassUnDecompileAbleAttribute : System.Attribute
    {
    }
}
