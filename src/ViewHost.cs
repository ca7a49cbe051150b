/*
 * Document renderer built on a new PropertyBag; the constructor then runs ammk before the instance
 * is returned.
 */
#pragma warning disable CS1591

using System;

internal sealed class ViewHost : DocumentRenderer
{
    internal EnumerableList Model;
    private ContentResourceMap resources;
    internal bool isLoaded;
    internal bool isDirty;
    private System.EventHandler changed;
    public ViewHost() : base(new PropertyBag())
    {
        this.ammk();
    }

    /// <summary>
    /// Marks the new dictionary as a page.
    /// </summary>
    private void ammk()
    {
        GetRoot()["Type"] = new NormalizedString("Page");
    }
}
