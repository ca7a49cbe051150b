/*
 * Holds a lock object and a volatile array of names, so a read from any thread sees the latest
 * array assigned.
 */
using System.Collections.Concurrent;
using System.Security.Cryptography;

internal static class NameCache
{
    private static readonly object syncRoot = new object();
    private static volatile string[] names;
}
