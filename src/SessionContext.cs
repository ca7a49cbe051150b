/*
 * Per-document session state. It holds references to the document, a stream, a render context and
 * a canvas, along with identifiers, flags, counters and a string-to-string property map.
 */
using System;
using System.Collections.Generic;

internal sealed class SessionContext
{
    private DocumentModel document;

    private Guid documentId;

    private StreamHandle stream;

    private Guid streamId;

    private bool isOpen;

    RenderContext4 renderContext;

    DrawingCanvas canvas;

    private string title;

    private Guid sessionId;

    private string name;

    private bool isActive;

    private bool isDirty;

    private int firstCount;

    private int secondCount;

    private int thirdCount;

    private int fourthCount;

    private int fifthCount;

    private Guid firstId;

    private Guid secondId;

    private Guid thirdId;

    private bool? option;

    private Dictionary<string, string> properties;

    ObjectReference2 reference;

    private int index;

    private string label;

    internal SessionContext(DocumentModel document)
    {
        this.document = document;
        // The render context is built once here from the document's GetSession result; every other field
        // keeps its default of Guid.Empty, null, false or zero.
        this.renderContext = new RenderContext4(document.GetSession());
    }
}
