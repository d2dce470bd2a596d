using System.Diagnostics;
using System.Reflection;

namespace Numerics.Tests;

/// <summary>
/// Builds the proxy that a type's DebuggerTypeProxy names and reads it, as a debugger does.
/// </summary>
internal static class DebuggerView
{
    public static object Of<T>(T value)
    {
        var attribute = typeof(T).GetCustomAttribute<DebuggerTypeProxyAttribute>()!;
        return Activator.CreateInstance(Type.GetType(attribute.ProxyTypeName, true)!, value)!;
    }

    public static object? Read(object view, string property) => view.GetType().GetProperty(property)!.GetValue(view);
}
