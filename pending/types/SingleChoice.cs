/*
 * SingleChoice: the one choice a ChoiceWidgetInfo is built from; the constructor keeps it in its
 * ChoiceItem field, so it is a ChoiceItem. No member of its own is used in this code, so it adds
 * nothing yet.
 */
internal sealed class SingleChoice : ChoiceItem
{
}
