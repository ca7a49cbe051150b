/*
 * TextLineCollection: the lines of text a LineTextSource is built from (and TargetBinding, BindingHost
 * pass on). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class TextLineCollection
{
}
