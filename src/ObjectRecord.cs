/*
 * Holds record fields tied to a DocumentModel: five GUIDs, a descriptor, two unsigned numbers and
 * text. The constructor sets only the model.
 */
using System;

internal sealed class ObjectRecord
{
    private DocumentModel model;
    private Guid guid1;
    private Descriptor descriptor;
    private Guid guid2;
    private Guid guid3;
    private uint number1;
    private uint number2;
    private Guid guid4;
    private Guid guid5;
    private string text;

    internal ObjectRecord(DocumentModel model)
    {
        this.model = model;
    }
}
