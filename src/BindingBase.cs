/*
 * BindingBase: the base of ConfigBinding and ItemTypes.StyledItem. Neither uses a member of it, so it
 * holds nothing yet.
 */
internal abstract class BindingBase
{
}
