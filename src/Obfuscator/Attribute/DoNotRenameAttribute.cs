/*
 * Empty marker attribute accepted on any kind of program element.
 */
using System;

namespace Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.All)]
    public class DoNotRenameAttribute:System.Attribute{}
}
