/*
 * Parses one setting string into positive integer values and stores them through the TileBase
 * setters. A value can apply to all tiles, chosen tiles, chosen components or chosen tile and
 * component pairs. Tokens starting with 't' or 'c' select tiles or components, and the next number
 * applies to that selection. Afterwards, any default still missing is filled in.
 */
using System;

/// <summary>
/// Reads per tile and per component integer values from a parameter string.
/// </summary>
internal sealed class ValueRangeParser : TileBase
{
    /// <summary>
    /// An empty table, filled later from an image's headers.
    /// </summary>
    internal ValueRangeParser(int tileCount, int componentCount, byte specType)
        : base(tileCount, componentCount, specType)
    {
    }

    internal ValueRangeParser(int tileCount, int componentCount, byte specType, NestedStringMap settings)
        : base(tileCount, componentCount, specType)
    {
        // A missing setting is an error rather than a fallback to defaults.
        string parameter = settings.Get(StringLookup.Get(-1029618936));
        if (parameter == null)
        {
            throw new ArgumentException(StringLookup.Get(-1029618886));
        }

        // 0: default, 1: component, 2: tile, 3: tile and component
        byte state = 0;
        bool[] tileFlags = null;
        bool[] componentFlags = null;
        TokenReader reader = new TokenReader(parameter);
        while (reader.HasMoreTokens())
        {
            // Lower-casing lets 'T' and 'C' select as well.
            string token = reader.NextToken().ToLower();
            char first = token[0];
            if (first == 't')
            {
                tileFlags = SplitCells(token, base.tileCount);
                // A tile selector after a component selector (state 1) gives state 3; in any other
                // state it gives 2. Repeating a selector, or adding a third one, therefore drops
                // back to a single kind. Example: a tile token, a component token, then 8 moves
                // the state 0, 2, 3 and stores 8 for every pair flagged in both arrays.
                state = state == 1 ? (byte)3 : (byte)2;
                continue;
            }
            if (first == 'c')
            {
                componentFlags = SplitCells(token, base.componentCount);
                state = state == 2 ? (byte)3 : (byte)1;
                continue;
            }

            int value;
            try
            {
                value = int.Parse(token);
            }
            catch (FormatException)
            {
                throw new ArgumentException(StringLookup.Get(-1029618877) + token);
            }
            // Zero and negatives are rejected, so every stored value is at least 1.
            if (value <= 0)
            {
                throw new ArgumentException(StringLookup.Get(-1029619056) + value.ToString());
            }

            if (state == 0)
            {
                SetDefault((object)value);
            }
            else if (state == 2)
            {
                if (tileFlags != null)
                {
                    for (int tile = tileFlags.Length - 1; tile >= 0; tile--)
                    {
                        if (tileFlags[tile])
                        {
                            SetTileDefault(tile, value);
                        }
                    }
                }
            }
            else if (state == 1)
            {
                if (componentFlags != null)
                {
                    for (int component = componentFlags.Length - 1; component >= 0; component--)
                    {
                        if (componentFlags[component])
                        {
                            SetComponentDefault(component, (object)value);
                        }
                    }
                }
            }
            else if (tileFlags != null && componentFlags != null)
            {
                for (int tile = tileFlags.Length - 1; tile >= 0; tile--)
                {
                    for (int component = componentFlags.Length - 1; component >= 0; component--)
                    {
                        if (tileFlags[tile] && componentFlags[component])
                        {
                            SetCellValue(tile, component, value);
                        }
                    }
                }
            }

            // Each number ends its selection, so a following number with no new selectors becomes
            // the overall default.
            state = 0;
            tileFlags = null;
            componentFlags = null;
        }

        // No overall default was given, so count the cells whose cellScopes entry is still 0.
        if (GetDefault() == null)
        {
            int unspecified = 0;
            for (int tile = tileCount - 1; tile >= 0; tile--)
            {
                for (int component = componentCount - 1; component >= 0; component--)
                {
                    if (cellScopes[tile][component] == 0)
                    {
                        unspecified++;
                    }
                }
            }

            if (unspecified != 0)
            {
                // At least one cell has no value, so the default comes from the settings' defaults
                // under the same key.
                SetDefault((object)int.Parse(settings.GetParent().Get(StringLookup.Get(-1029618936))));
                return;
            }

            // Every cell has an explicit value, and the one at tile 0, component 0 becomes the
            // default. The branches below reset to 0 only entries of that same kind in tile 0's
            // row or component 0's column, then drop the matching tile default, component default
            // or pair entry.
            SetDefault(GetCellValue(0, 0));
            switch (cellScopes[0][0])
            {
                case 2:
                    for (int component = componentCount - 1; component >= 0; component--)
                    {
                        if (cellScopes[0][component] == 2)
                        {
                            cellScopes[0][component] = 0;
                        }
                    }
                    tileDefaults[0] = null;
                    return;
                case 1:
                    for (int tile = tileCount - 1; tile >= 0; tile--)
                    {
                        if (cellScopes[tile][0] == 1)
                        {
                            cellScopes[tile][0] = 0;
                        }
                    }
                    componentDefaults[0] = null;
                    return;
                case 3:
                    cellScopes[0][0] = 0;
                    cellValues[StringLookup.Get(-1029238480)] = null;
                    return;
                default:
                    return;
            }
        }
    }
}
