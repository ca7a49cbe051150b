/*
 * What an asynchronous ApiClient call returns: the output bytes, the statistics (null when not
 * collected) and the conversion log. GetData/GetData, GetStatistics and GetText/GetText read them.
 */
internal sealed class ResponseInfo
{
	private readonly byte[] data;
	private readonly ConversionStatistics stats;
	private readonly string text;

	internal ResponseInfo(byte[] data, ConversionStatistics stats, string text)
	{
		this.data = data;
		this.stats = stats;
		this.text = text;
	}
	internal byte[] GetData() { return this.data; }
	internal ConversionStatistics GetStatistics() { return this.stats; }
	internal string GetText() { return this.text; }
}
