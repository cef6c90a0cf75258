/*
 * Empty marker attribute for classes and methods; CipherStrings.Decrypt carries it.
 */
using System;

namespace Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class DoNotObfuscateMethodBodyAttribute: System.Attribute{}
}
