/*
 * Declares the attribute the C# compiler looks up by this exact namespace and name when marking
 * extension methods.
 */
namespace System.Runtime.CompilerServices {
    /// <summary>
    /// It carries no members, because the compiler only needs the type to exist.
    /// </summary>
    public class ExtensionAttribute : Attribute { }
}
