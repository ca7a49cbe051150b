/*
 * A column spec that can be enumerated over its own items. A nested struct enumerator walks
 * indices from 0 up to GetCount, reading each entry through the list indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class EnumerableList : ColumnSpecBase, IEnumerable
{
    private ValueList values;
    private PropertyBag properties;
    private NumericValue number;
    internal LazyCollection lazyItems;
    private PropertyBag extraProperties;
    private SectionSettings style;
    private FlagHolder flags;
    private object cellProperties;
    private bool hasStyle;
    private SectionSettings baseStyle;
    private object options;
    private bool isLocked;
    private object extendedInfo;
    internal PdfDocumentBase owner;
    private bool isVisible;
    internal bool isActive;
    private NodeEventHandler nodeHandler;
    private List<DocumentRenderer> renderers = new List<DocumentRenderer>();
    private EnumerableList()
    {
        Initialize();
    }
    /// <summary>
    /// The private constructor runs Initialize first. style is then a clone of sourceStyle, and
    /// baseStyle is a separate clone of style, so later edits to style change neither baseStyle nor
    /// the caller's object.
    /// </summary>
    internal EnumerableList(PdfDocumentBase animation, SectionSettings sourceStyle) : this()
    {
        owner = animation;
        style = (SectionSettings)sourceStyle.Clone();
        baseStyle = (SectionSettings)style.Clone();
    }

    /// <summary>
    /// The page settings the section's pages inherit.
    /// </summary>
    internal SectionSettings GetPageSettings()
    {
        return style;
    }
    public IEnumerator GetEnumerator()
    {
        // The struct is boxed here, so its position lives in the returned box and advances there.
        return new EnumerableList.ListEnumerator(this);
    }
    /// <summary>
    /// Builds the section's page tree node: a Pages dictionary with an empty Kids array and a
    /// Count of 0.
    /// </summary>
    private void Initialize()
    {
        properties = new PropertyBag();
        values = new ValueList();
        number = new NumericValue(0);
        properties["Type"] = new NormalizedString("Pages");
        properties["Kids"] = values;
        properties["Count"] = number;
    }
    /// <summary>
    /// The document the section belongs to.
    /// </summary>
    internal PdfDocumentBase GetDocument()
    {
        return owner;
    }
    /// <summary>
    /// The document's page collection the section belongs to.
    /// </summary>
    internal LazyCollection GetSectionCollection()
    {
        return lazyItems;
    }
    internal int GetCount()
    {
        return renderers.Count;
    }

    /// <summary>
    /// Makes the section hold these pages, in this order.
    /// </summary>
    internal void SetPages(IEnumerable<DocumentRenderer> pages)
    {
        renderers.Clear();
        renderers.AddRange(pages);
        foreach (ViewHost view in renderers.OfType<ViewHost>())
        {
            view.Model = this;
        }
        number = new NumericValue(renderers.Count);
        properties["Count"] = number;
    }
    internal DocumentRenderer this[int index]
    {
        get { return renderers[index]; }
    }
    private partial struct ListEnumerator : IEnumerator
    {
        private EnumerableList list;
        private int position;
        internal ListEnumerator(EnumerableList source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(StringLookup.Get(-1029569197));
            }
            list = source;
            // Starts before the first item, so the first MoveNext moves to index 0.
            position = -1;
        }
        public object Current
        {
            get
            {
                // CheckPosition runs before indexing, so Current is never read at a position that
                // has not been checked.
                CheckPosition();
                return list[position];
            }
        }
        public bool MoveNext()
        {
            position++;
            // Once position reaches GetCount, MoveNext returns false; further calls keep
            // increasing position and keep returning false.
            return position < list.GetCount();
        }
        public void Reset()
        {
            position = -1;
        }
        /// <summary>
        /// Current is only valid between a MoveNext that returned true and the end of the items.
        /// </summary>
        private void CheckPosition()
        {
            if (position < 0 || position >= list.GetCount())
            {
                throw new InvalidOperationException();
            }
        }
    }
}
