/*
 * EquationNodeKind: the kind of an equation node, set as ProxyBase.Flags by each node constructor.
 */
internal enum EquationNodeKind
{
	Accent,
	Bar,
	BorderBox,
	EquationArray,
	GroupCharacter,
	LeftSubSuperscript,
	Limit,
	Matrix,
	NArray,
	Phantom,
	Radical,
	SubSuperscript
}
