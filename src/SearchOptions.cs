/// <summary>
/// Search option bits: None is 0, and WholeWords 1 with CaseSensitive 2 combine to 3.
/// </summary>
internal enum SearchOptions
{
	None = 0,
	WholeWords = 1,
	CaseSensitive = 2
}
