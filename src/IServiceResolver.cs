/*
 * IServiceResolver: the interface IServiceResolver.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System;

/// <summary>
/// Resolve takes a Type and a context object and returns a plain object, so callers must cast the
/// result to the type they asked for.
/// </summary>
internal interface IServiceResolver
{
    object Resolve(Type type, object context);
}
