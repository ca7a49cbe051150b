/*
 * The owner of the standard structure attributes that apply to a structure element (the /O entry
 * of its attribute dictionary): layout attributes for most elements, list and table attributes for
 * the list and table parts.
 */
internal enum AttributeValue
{
	Layout,
	List,
	Table
}
