/*
 * ReferenceBase: base of ObjectReference2. The derived class uses no member of it, so it holds
 * nothing yet.
 */
internal abstract class ReferenceBase
{
}
