/*
 * Extension helpers: each Fire overload calls its callback with the given arguments only when a
 * callback is set, and IsDefault tells whether a struct value equals its type's default.
 */
using System;

public static class Extensions
{
    /// <summary>
    /// Invokes the callback when one is set.
    /// </summary>
    public static void Fire<T>(this Action<T> action, T arg)
    {
        if (action != null)
        {
            action(arg);
        }
    }

    public static void Fire<T1, T2, T3, T4>(this Action<T1, T2, T3, T4> action, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
    {
        if (action != null)
        {
            action(arg1, arg2, arg3, arg4);
        }
    }

    /// <summary>
    /// Compares through Equals with default(T), so an int reads as default only when it is 0.
    /// </summary>
    public static bool IsDefault<T>(this T value) where T : struct
    {
        return value.Equals(default(T));
    }
}
