/*
 * Represents one entity of an EntityCollection. It carries header and footer export settings,
 * value units, offsets and child items. The constructor wires an item collection and a document
 * writer, and each of them receives this object.
 */
using System.Collections.Generic;

internal sealed class ObjectWriter : EntityItem, IDocumentSource
{
    internal DocumentWriter Dispatcher;
    internal ExportSettings Header;
    internal ExportSettings Footer;
    internal int Index;
    private int value1;
    private bool flag1;
    private int value2;
    internal int Value3;
    private int value4;
    internal EntityCollection Owner;
    private int value5;
    private int value6;
    private ParagraphAlignment alignment;
    /// <summary>
    /// The nullable flag has a third, unset state besides true and false.
    /// </summary>
    private bool? optionalFlag;
    internal ItemCollection4 Collection;
    private int value7;
    /// <summary>
    /// The offset starts at -1, which sets it apart from any zero or positive offset.
    /// </summary>
    private long offset = -1L;
    private bool flag2;
    private bool flag3;
    internal bool IsEnabled;
    internal bool Flag4;
    private bool flag5;
    private ValueUnit unit1;
    private ValueUnit unit2;
    private ValueUnit unit3;
    private ValueUnit unit4;
    internal ValueUnit Unit5;
    internal ValueUnit Unit6;
    private bool flag6;
    private List<long> offsets;
    private List<ChildItem> children;
    private System.Guid id;
    internal ContextInfo Context;

    internal ObjectWriter(EntityCollection owner)
    {
        // Owner is assigned before the collection and the dispatcher are built, so both see it
        // already set through this object.
        this.Owner = owner;
        this.Collection = new ItemCollection4(this);
        this.Dispatcher = new DocumentWriter(this);
    }
}
