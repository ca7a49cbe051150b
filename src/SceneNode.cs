/*
 * Node in a tree of structure elements with typed or tagged roles, child nodes and an owning
 * document. The public constructors create new nodes from a StructureType or a tag name and give
 * each one a fresh Guid Id. The internal constructor wraps an existing dictionary, taking a
 * document, an index and a parent.
 */
using System;
using System.Collections.Generic;

internal sealed class SceneNode : Stylesheet
{
    private string title;

    private string alternateText;

    private string actualText;

    private string language;

    private string expansion;

    internal string Id;

    private int index;

    private bool isMarked;

    private StructureType structureType = StructureType.None;

    private ScrollDirection scrollDirection = ScrollDirection.None;

    internal List<SceneNode> Children = new List<SceneNode>();

    internal bool IsExpanded;

    private PropertyBag dictionary;

    private PropertyBag attributes;

    private SceneNode parent;

    private LoadedPdfDocument document;

    private DocumentRenderer renderer;

    private Rect bounds;

    private List<Rect> regions;

    private string pageId;

    private float order;

    internal bool IsVisible;

    private PropertyBag properties;

    private string content = string.Empty;

    private FontStyleFlags2 fontStyle;

    internal List<int> Indexes = new List<int>();

    private string tagName = string.Empty;

    public SceneNode()
    {
        structureType = StructureType.None;
        tagName = string.Empty;

        // When GetCurrentScope() returns null, a new ScopeState is assigned to AnnotationBuilder.currentScope
        // before the node is used.
        if (AnnotationBuilder.GetCurrentScope() == null)
        {
            AnnotationBuilder.currentScope = new ScopeState();
        }
    }
    public SceneNode(StructureType type) : this()
    {
        structureType = type;
        Id = Guid.NewGuid().ToString();
    }
    public SceneNode(string tagName) : this()
    {
        this.tagName = tagName;
        Id = Guid.NewGuid().ToString();
    }
    /// <summary>
    /// This constructor does not chain to this(), so the AnnotationBuilder check is skipped and Id
    /// stays null. Field initialisers still set structureType, tagName and Children.
    /// </summary>
    internal SceneNode(LoadedPdfDocument document, PropertyBag dictionary, int index, SceneNode parent)
    {
        this.dictionary = dictionary;
        this.parent = parent;
        this.document = document;
        this.index = index;
    }
}
