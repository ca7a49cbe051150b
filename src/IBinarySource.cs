/// <summary>
/// Binary source with two Read forms: one returns DataSource, and the other takes a target object
/// and returns a bool.
/// </summary>
internal interface IBinarySource
{
	DataSource Read();

	bool Read(object target);
}
