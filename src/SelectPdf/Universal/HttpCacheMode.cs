/*
 * How the rendering engine uses its HTTP cache. Cast to the internal HttpCacheCode, so both keep the
 * same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The HTTP cache mode.
	/// </summary>
	public enum HttpCacheMode
	{
		/// <summary>No cache.</summary>
		None,
		/// <summary>Only local resources are cached.</summary>
		LocalOnly,
		/// <summary>All resources are cached.</summary>
		All
	}
}
