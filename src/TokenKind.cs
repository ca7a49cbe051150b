/*
 * PDF token kinds, Operator as 0 through Trailer as 21, covering values, delimiters and file
 * structure keywords.
 */
using System;

internal enum TokenKind
{
	Operator,
	Integer,
	Real,
	Name,
	ArrayStart,
	ArrayEnd,
	Unknown,
	Keyword,
	String,
	Boolean,
	DictionaryStart,
	Null,
	EndOfFile,
	DictionaryEnd,
	StartXRef,
	XRef,
	StreamStart,
	StreamEnd,
	IndirectObjectStart,
	IndirectObjectEnd,
	IndirectReference,
	Trailer
}
