/*
 * PDF object kinds, Unknown as 0 through Null as 11.
 */
using System;

internal enum PdfObjectType
{
	Unknown,
	String,
	Array,
	Name,
	Boolean,
	Integer,
	Real,
	Reference,
	Dictionary,
	Stream,
	Comment,
	Null
}
