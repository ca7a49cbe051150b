/*
 * Holds title, subtitle, note and detail texts that start empty, an optional timestamp that starts
 * null, a date kind, an active flag and an optional inset.
 */
using System;

#pragma warning disable
internal sealed class TimedRecord : AnnotationBase
{
	internal string titleText = string.Empty;

	internal string subtitleText = string.Empty;

	internal DateTime? recordedAt;

	private string noteText = string.Empty;

	internal string detailText = string.Empty;

	private DateKind dateKind;

	internal bool isActive;

	private RectangleInset inset;

	private bool hasInset;
}
