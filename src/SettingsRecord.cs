/*
 * Holds seven values of independent generic types, set once by the constructor and read through
 * get-only properties. Equals, GetHashCode and ToString all work on the same seven fields in the
 * same declaration order. Equals compares each pair with the default comparer of its type.
 * GetHashCode folds the per-field hashes from those same comparers, and ToString passes the fields
 * to a format string from StringLookup. Two records with equal fields therefore behave as the same
 * key in a dictionary or set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// The class is sealed and every field is readonly, so a record's equality and hash stay fixed
/// after construction, which is what makes it usable as a key.
/// </summary>
internal sealed class SettingsRecord<TSelectors, TPlacement, TPlaceholder, TTitle, TPageBreak, TCss, TColumn>
{
  /// <summary>
  /// DebuggerBrowsable Never hides each backing field, so the debugger shows only the matching
  /// property.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TSelectors selectorsValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TPlacement placementValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TPlaceholder placeholderValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TTitle titleValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TPageBreak pageBreakValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TCss cssValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly TColumn columnValue;

  /// <summary>
  /// Stores the arguments as given with no null checks; null reference-type values are allowed,
  /// because the default comparers used below accept null.
  /// </summary>
  [DebuggerHidden]
  public SettingsRecord(TSelectors selectors, TPlacement placement, TPlaceholder placeholder, TTitle title, TPageBreak pageBreak, TCss css, TColumn column)
  {
    this.selectorsValue = selectors;
    this.placementValue = placement;
    this.placeholderValue = placeholder;
    this.titleValue = title;
    this.pageBreakValue = pageBreak;
    this.cssValue = css;
    this.columnValue = column;
  }

  public TSelectors selectors => this.selectorsValue;

  public TPlacement placement => this.placementValue;

  public TPlaceholder placeholder => this.placeholderValue;

  public TTitle title => this.titleValue;

  public TPageBreak pageBreak => this.pageBreakValue;

  /// <summary>
  /// Unlike its siblings, this property is spelled Css, and callers must use that spelling.
  /// </summary>
  public TCss Css => this.cssValue;

  public TColumn column => this.columnValue;

  [DebuggerHidden]
  public override bool Equals(object obj)
  {
    SettingsRecord<TSelectors, TPlacement, TPlaceholder, TTitle, TPageBreak, TCss, TColumn> other;
    // A reference match returns true at once. The as cast yields null for any other type,
    // including a record with different type arguments, so such objects are never equal. Otherwise
    // the fields are compared in declaration order, and the check stops at the first mismatch.
    return this == (other = obj as SettingsRecord<TSelectors, TPlacement, TPlaceholder, TTitle, TPageBreak, TCss, TColumn>) || other != null && EqualityComparer<TSelectors>.Default.Equals(this.selectorsValue, other.selectorsValue) && EqualityComparer<TPlacement>.Default.Equals(this.placementValue, other.placementValue) && EqualityComparer<TPlaceholder>.Default.Equals(this.placeholderValue, other.placeholderValue) && EqualityComparer<TTitle>.Default.Equals(this.titleValue, other.titleValue) && EqualityComparer<TPageBreak>.Default.Equals(this.pageBreakValue, other.pageBreakValue) && EqualityComparer<TCss>.Default.Equals(this.cssValue, other.cssValue) && EqualityComparer<TColumn>.Default.Equals(this.columnValue, other.columnValue);
  }

  [DebuggerHidden]
  public override int GetHashCode() => unchecked(((((((634062113 * -1521134295 + EqualityComparer<TSelectors>.Default.GetHashCode(this.selectorsValue)) * -1521134295 + EqualityComparer<TPlacement>.Default.GetHashCode(this.placementValue)) * -1521134295 + EqualityComparer<TPlaceholder>.Default.GetHashCode(this.placeholderValue)) * -1521134295 + EqualityComparer<TTitle>.Default.GetHashCode(this.titleValue)) * -1521134295 + EqualityComparer<TPageBreak>.Default.GetHashCode(this.pageBreakValue)) * -1521134295 + EqualityComparer<TCss>.Default.GetHashCode(this.cssValue)) * -1521134295 + EqualityComparer<TColumn>.Default.GetHashCode(this.columnValue));

  /// <summary>
  /// A null provider formats with the current culture; the seven fields are passed as format
  /// arguments 0 to 6 in declaration order.
  /// </summary>
  [DebuggerHidden]
  public override string ToString() => string.Format(null, StringLookup.sfz(-1029433451), selectorsValue, placementValue, placeholderValue, titleValue, pageBreakValue, cssValue, columnValue);
}
