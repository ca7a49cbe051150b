/*
 * What the renderer of an HTML section reads from it: the placement rectangle, the source (an
 * address, or markup with its base address), the page ranges and link flags, and the one value
 * it writes back, the console log of the page.
 */
internal interface IPdfPositionedElement
{
	/// <summary>
	/// The left position.
	/// </summary>
	float __ne5aa0da85b275ed738aeae18();

	/// <summary>
	/// The top position.
	/// </summary>
	float __nc5cf46ba0867bc3ac237d441();

	/// <summary>
	/// The width.
	/// </summary>
	float __nf0ae2e96961b2f4aa266e225();

	/// <summary>
	/// The height.
	/// </summary>
	float __nd5b5250b749b2cc30428ace9();

	/// <summary>
	/// The address to load, or null for markup.
	/// </summary>
	string __ncae10b778797d0acd31621cc();

	/// <summary>
	/// The markup to render, or null for an address.
	/// </summary>
	string __nb9392b8ad8ccc9dadcfd4b8e();

	/// <summary>
	/// The base address for relative links in the markup.
	/// </summary>
	string __n9c8a71a0774e3d3569547523();

	/// <summary>
	/// The page ranges to keep.
	/// </summary>
	string __n59f7070d446a9b4936117dc9();

	/// <summary>
	/// Whether links to other documents are kept.
	/// </summary>
	bool __n0d9107cc15d9a72e73abdc0c();

	/// <summary>
	/// Whether links within the document are kept.
	/// </summary>
	bool __ne7ae282fb541d0d613b19545();

	/// <summary>
	/// Hands back the console log the page wrote while it was rendered.
	/// </summary>
	void __nd1b6a1b9757e350458e12675(string log);
}
