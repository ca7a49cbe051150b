/*
 * dyl: the common base of the singleton handler objects that HandlerRegistry, HandlerRegistry2 and
 * TypeRegistry register under an ObjectIdentifier. Each handler class holds one shared instance;
 * the registries hand that instance out, so a lookup by identifier always yields the same object.
 */

/// <summary>
/// Base of the registered handler singletons. A handler is identified by the key it was
/// registered under, so identity (reference) equality is what the registries rely on.
/// </summary>
internal abstract class dyl
{
}
