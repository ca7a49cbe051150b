/*
 * RangeBase: base of the ranges over Vector2D2 values (DateRange, SingleRangeHolder), which hold
 * their own bounds.
 */
internal abstract class RangeBase
{
}
