/// <summary>
/// The single shared instance is created when the type is first used.
/// </summary>
internal sealed class DefaultSingleton : SingletonBase
{
	public static readonly DefaultSingleton Instance = new DefaultSingleton();
}
