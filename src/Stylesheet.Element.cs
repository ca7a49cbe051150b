/*
 * Stylesheet: the base of the tagged-structure elements (SceneNode) that drawn content, pages and
 * annotations are tagged with. (The file is not named Stylesheet.cs because StyleSheet.cs holds
 * another type and the build compares file names without case.)
 */

/// <summary>
/// Base of the structure elements content is tagged with.
/// </summary>
internal abstract class Stylesheet
{
}
