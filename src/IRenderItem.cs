/*
 * One item a header or footer section hands to the renderer before the pages are drawn;
 * ISectionContainer.GetArtifacts collects them from every section in order.
 */
internal interface IRenderItem
{
}
