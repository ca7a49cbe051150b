/*
 * Link area over a rectangle. The constructor and the setter both reject null, so the destination
 * is never null once the object is built.
 */
using System;

internal sealed class DestinationLink : LinkAnnotationBase
{
    public DestinationLink(Rect c, PageLayoutBuilder x) : base(c)
    {
        // The constructor throws ArgumentNullException, while assigning null later through the
        // setter throws NullReferenceException.
        if (x == null)
        {
            throw new ArgumentNullException(StringLookup.sfz(-1029601686));
        }
        this.Destination = x;
    }
    public PageLayoutBuilder Destination
    {
        get
        {
            return this.destination;
        }
        set
        {
            if (value == null)
            {
                throw new NullReferenceException(StringLookup.sfz(-1029601897));
            }
            // Assigning the same instance again leaves the field unchanged.
            if (this.destination != value)
            {
                this.destination = value;
            }
        }
    }
    private PageLayoutBuilder destination;
}
