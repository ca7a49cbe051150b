/*
 * Holds four XML namespaces, each built once from a looked-up string through XNamespace's implicit
 * conversion from string.
 */
using System.Xml.Linq;

internal static class XmlNamespaces
{
	private static readonly XNamespace namespace1 = StringLookup.sfz(-1029295805);

	private static readonly XNamespace namespace2 = StringLookup.sfz(-1029295979);

	private static readonly XNamespace namespace3 = StringLookup.sfz(-1029295968);

	private static readonly XNamespace namespace4 = StringLookup.sfz(-1029295926);
}
