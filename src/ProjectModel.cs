/*
 * ProjectModel: the project model of a Session2 (held only; no member is read).
 */
internal sealed class ProjectModel
{
}
