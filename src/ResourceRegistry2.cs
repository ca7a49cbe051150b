using System;
using System.Collections.Generic;

internal sealed class ResourceRegistry2
{
    DocumentModel document;

    Dictionary<Guid, ObjectRecord> records;

    internal ResourceRegistry2(DocumentModel document)
    {
        this.document = document;
        this.records = new Dictionary<Guid, ObjectRecord>();
    }
}
