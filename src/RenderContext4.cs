/*
 * Holds per-render state for a DocumentSession. The constructor stores the session, creates an
 * entity collection that points back to this context, sets one flag and then calls Initialize.
 */
using System.Collections.Generic;
using System.IO;

internal sealed partial class RenderContext4 : RenderBase
{
    private DocumentSession session;
    private int value1;
    private int value2;
    private bool flag1;
    private bool flag2;
    private bool flag3;
    private bool flag4;
    private int value3;
    private double measure1;
    private double measure2;
    private double measure3;
    private double measure4;
    private bool flag5;
    private int value4;
    private EntityCollection entities;
    private Dictionary<string, ObjectWriter> writers;
    private Store store1;
    private CacheStore cache;
    private Store store2;
    private CursorState cursor;
    private bool flag6;
    private AutoFitMode autoFitMode;
    private Dictionary<string, Stream> streams;
    private bool flag7;
    private bool flag8;
    private double measure5;
    private bool flag9;

    internal RenderContext4(DocumentSession session)
    {
        this.session = session;
        // The collection gets this context before Initialize runs, so it holds a reference to an
        // object that is not fully set up yet.
        this.entities = new EntityCollection(this);
        // Because this is set before the call, flag3 is already true when Initialize runs.
        this.flag3 = true;
        this.Initialize();
    }

    /// <summary>
    /// Creates the context's writer and stream tables, its stores, cache and cursor, and starts
    /// the auto-fit mode undefined.
    /// </summary>
    private void Initialize()
    {
        this.writers = new Dictionary<string, ObjectWriter>();
        this.streams = new Dictionary<string, Stream>();
        this.store1 = new Store();
        this.store2 = new Store();
        this.cache = new CacheStore();
        this.cursor = new CursorState();
        this.autoFitMode = AutoFitMode.NotDefined;
    }
}
