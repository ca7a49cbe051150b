/*
 * Stylesheet: the base of the tagged-structure elements (SceneNode) that drawn content, pages and
 * annotations are tagged with.
 */

/// <summary>
/// Base of the structure elements content is tagged with.
/// </summary>
internal abstract class Stylesheet
{
}
