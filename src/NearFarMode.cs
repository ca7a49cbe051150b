/// <summary>
/// Near/far setting, ExplicitNearFar as 0 or AutomaticNearFar as 1.
/// </summary>
internal enum NearFarMode
{
	ExplicitNearFar,
	AutomaticNearFar
}
