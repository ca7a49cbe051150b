/*
 * RenderContext2: the source a TileBuffer (Form.cs) is built over; TileBuffer hands it to its base and
 * casts it to Container2 for its size. No member is called through it, so it declares nothing yet.
 */
internal interface RenderContext2
{
}
