/*
 * Substitution lookup kinds numbered 1 to 8, so the default value 0 matches no member.
 */
using System;

internal enum LookupType
{
	Single = 1,
	Multiple,
	Alternate,
	Ligature,
	Context,
	ChainingContext,
	ExtensionSubstitution,
	ReverseChainingContextSingle
}
