/// <summary>
/// Date formats: Default as 0, the four named lengths as 1 to 4, then the fixed pattern members
/// numbered on from 5.
/// </summary>
internal enum DateFormat
{
	Default,
	Short,
	Medium,
	Long,
	Full,
	MDYY,
	MMMD_YYYY,
	MMMMD_YYYY,
	EEEE_MMMMD_YYYY,
	MDYYYY,
	MMDDYY,
	MMDDYYYY,
	YYMMDD,
	YYYYMMDD,
	DDMMMYY,
	EEEEMMMMDDYYYY,
	MMMMDDYYYY,
	EEEEDDMMMMYYYY,
	DDMMMMYYYY,
	MMMMYYYY,
	DDMMYYYY
}
