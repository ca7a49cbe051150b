internal sealed partial class PrimaryLayout : LayoutBlockBase
{
	internal PrimaryLayout(BinaryTableReader reader, int offset, TableLocator locator, FontFileReader area) : base(reader, offset, locator, area)
	{
		// This runs after the base constructor has stored reader, offset, locator and area.
		aiuz();
	}
}
