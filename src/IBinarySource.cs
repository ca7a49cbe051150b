/// <summary>
/// Binary source with two Read forms: one returns BinaryData, and the other takes a target object
/// and returns a bool.
/// </summary>
internal interface IBinarySource
{
	BinaryData Read();

	bool Read(object target);
}
