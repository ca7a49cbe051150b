/*
 * Template: the template DrawingOptions and SceneState keep. No member of it is called in this code, so it
 * holds nothing yet.
 */
internal sealed class Template
{
}
