/*
 * Keeps a record-count limit, given at construction, for a cache of history buffers keyed by byte
 * sequences.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal class KeyedRecordCache : PaintOperation
{
    private readonly int recordLimit;
    private Dictionary<ByteSequence, HistoryBuffer> records;

    public KeyedRecordCache(OwnerControl owner, long position, int limit)
        : base(owner, position)
    {
        recordLimit = limit;
    }

    /// <summary>
    /// Reads the compact-font DICT of recordLimit bytes: operands are gathered until an operator
    /// (0-21, 12 escaping a second byte) keys them.
    /// </summary>
    public override void Execute(PaintContext context)
    {
        records = new Dictionary<ByteSequence, HistoryBuffer>();
        long end = Offset + recordLimit;
        HistoryBuffer operands = new HistoryBuffer();
        while (context.Position < end)
        {
            int b0 = context.ReadByte();
            if (b0 <= 21)
            {
                ByteSequence key = b0 == 12 ? new ByteSequence(new byte[] { 12, context.ReadByte() }) : new ByteSequence((byte)b0);
                records[key] = operands;
                operands = new HistoryBuffer();
            }
            else if (b0 == 28)
            {
                operands.Add((int)(short)context.ReadUInt16());
            }
            else if (b0 == 29)
            {
                operands.Add(context.ReadOffset(4));
            }
            else if (b0 == 30)
            {
                operands.Add(ReadReal(context));
            }
            else if (b0 >= 32 && b0 <= 246)
            {
                operands.Add(b0 - 139);
            }
            else if (b0 >= 247 && b0 <= 250)
            {
                operands.Add((b0 - 247) * 256 + context.ReadByte() + 108);
            }
            else if (b0 >= 251 && b0 <= 254)
            {
                operands.Add(-(b0 - 251) * 256 - context.ReadByte() - 108);
            }
        }
    }

    /// <summary>
    /// A real number: nibbles 0-9 digits, a point, b E, c E-, e minus, f the end.
    /// </summary>
    private static double ReadReal(PaintContext context)
    {
        StringBuilder text = new StringBuilder();
        while (true)
        {
            int b = context.ReadByte();
            foreach (int nibble in new int[] { b >> 4, b & 15 })
            {
                if (nibble == 15)
                {
                    return text.Length == 0 ? 0.0 : double.Parse(text.ToString(), CultureInfo.InvariantCulture);
                }
                text.Append(nibble < 10 ? ((char)('0' + nibble)).ToString() : nibble == 10 ? "." : nibble == 11 ? "E" : nibble == 12 ? "E-" : "-");
            }
        }
    }

    /// <summary>
    /// The operands of the operator, or null when the DICT doesn't hold it.
    /// </summary>
    internal object[] GetOperands(ByteSequence key)
    {
        HistoryBuffer operands;
        return records != null && records.TryGetValue(key, out operands) ? operands.ToArray() : null;
    }

    /// <summary>
    /// The operator's first operand as a number, or its default operand (the key's tag) when the
    /// DICT doesn't hold it; null when it has neither.
    /// </summary>
    internal double? GetNumber(ByteSequence key)
    {
        object[] operands = GetOperands(key);
        object value = operands != null && operands.Length > 0 ? operands[0] : key.Tag;
        return value == null ? null : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }
}
