/*
 * SingletonBase: base of the shared single-instance objects (DefaultSingleton).
 */
internal abstract class SingletonBase
{
}
