/*
 * TextItem: the items that TextStyleSettings lists. The list is only created, never filled or
 * read, so no member of it is used and it holds nothing yet.
 */
internal sealed class TextItem
{
}
