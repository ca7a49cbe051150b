internal sealed partial class TableLocator
{
    private IndexMap firstMap;

    private IndexMap secondMap;

    internal TableLocator(BinaryTableReader reader, TableHeader header)
    {
        // Nothing is read unless header.epk is positive; otherwise both maps stay null.
        if (header.epk > 0)
        {
            reader.keq((long)header.epk);
            reader.akbz();
            reader.akbz();
            // Of six successive akbz reads, only the third and the sixth are kept.
            int xscale = reader.akbz();
            reader.akbz();
            reader.akbz();
            int complex_header = reader.akbz();
            // Each kept value is added to header.epk before zkb is called; with epk 100 and xscale
            // 40, firstMap is built from 140, and a zero or negative value leaves that map null.
            if (xscale > 0)
            {
                this.firstMap = zkb(reader, xscale + header.epk);
            }

            if (complex_header > 0)
            {
                this.secondMap = zkb(reader, complex_header + header.epk);
            }
        }
    }
}
