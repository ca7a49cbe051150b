/*
 * Sets grid-wide, row, column and cell integer values for a rowCount by columnCount grid from the
 * spec stored under name in settings. With no spec, the whole grid takes the integer stored under
 * the same name in the map returned by settings.GetParent(). Otherwise lowercase t and c tokens select
 * rows and columns, and every other token is an integer applied to the current selection. If no
 * grid-wide value results, the code falls back to the GetParent() map when some cell in cellScopes has code 0,
 * or else takes cell (0,0)'s value.
 */
using System;

internal sealed class TileLoader : TileBase {
    /// <summary>
    /// An empty table, filled later from an image's headers.
    /// </summary>
    internal TileLoader(int rowCount, int columnCount, byte kind) : base(rowCount, columnCount, kind) {
    }

    internal TileLoader(int rowCount, int columnCount, byte kind, NestedStringMap settings, string name) : base(rowCount, columnCount, kind) {
        byte scope;
        bool[] selectedRows, selectedColumns;
        string spec = settings.Get(name);
        if (spec == null) {
            spec = settings.GetParent().Get(name);
            // A fallback that is not a valid integer becomes an ArgumentException.
            try {
                SetDefault((object)int.Parse(spec));
            } catch (System.FormatException) {
                throw new System.ArgumentException(StringLookup.sfz(-1029597973));
            }
            return;
        }
        string token;
        int rowIndex, columnIndex, targetRow, targetColumn, firstColumn, firstRow, value, countRow, countColumn, defaultCount;
        TokenReader reader = new TokenReader(spec);
        scope = 0;
        selectedRows = null;
        selectedColumns = null;
        // Prefixes are case-sensitive here: only lowercase c and t select. Any other token,
        // including uppercase T or C, must parse as an integer.
        while (reader.HasMoreTokens()) {
            token = reader.NextToken();
            char prefix = token[0];
            switch (prefix) {
            case 'c':
                selectedColumns = TileBase.SplitCells(token, componentCount);
                // scope is 0 for none, 1 for columns, 2 for rows and 3 for both. A c after a t, or
                // a t after a c, gives 3.
                if (scope == 2) {
                    scope = 3;
                    break;
                } else {
                    scope = 1;
                    break;
                }
            case 't':
                selectedRows = TileBase.SplitCells(token, tileCount);
                if (scope == 1) {
                    scope = 3;
                    break;
                } else {
                    scope = 2;
                    break;
                }
            default:
                try {
                    value = int.Parse(token);
                } catch (System.FormatException) {
                    // The message carries the setting name and the token that failed to parse.
                    throw new System.ArgumentException(StringLookup.sfz(-1029598200) + name + StringLookup.sfz(-1029333770) + token);
                }
                // For example, the tokens t… then 5 put 5 on each selected row, while a bare 7
                // with no selection before it sets 7 grid-wide.
                if (scope == 0) {
                    SetDefault((object)value);
                } else if (scope == 2) {
                    if (selectedRows != null) {
                        for (rowIndex = selectedRows.Length - 1; rowIndex >= 0; rowIndex--) {
                            if (selectedRows[rowIndex]) {
                                SetTileDefault(rowIndex, value);
                            }
                        }
                    }
                } else if (scope == 1) {
                    if (selectedColumns != null) {
                        for (columnIndex = selectedColumns.Length - 1; columnIndex >= 0; columnIndex--) {
                            if (selectedColumns[columnIndex]) {
                                SetComponentDefault(columnIndex, (object)value);
                            }
                        }
                    }
                } else {
                    // Scope 3 writes only the cells where both the row flag and the column flag
                    // are set.
                    if (selectedRows != null) {
                        if (selectedColumns != null) {
                            for (targetRow = selectedRows.Length - 1; targetRow >= 0; targetRow--) {
                                for (targetColumn = selectedColumns.Length - 1; targetColumn >= 0; targetColumn--) {
                                    if (selectedRows[targetRow] && selectedColumns[targetColumn]) {
                                        SetCellValue(targetRow, targetColumn, value);
                                    }
                                }
                            }
                        }
                    }
                }
                // The value consumes the selection, so the next value starts from scope 0 unless
                // new t or c tokens come first.
                scope = 0;
                selectedRows = null;
                selectedColumns = null;
                break;
            }
        }
        // A cell still on code 0 needs a grid-wide value, so the GetParent() fallback is parsed. If no
        // cell has code 0, the value of (0,0) is promoted instead.
        if (GetDefault() == null) {
            defaultCount = 0;
            for (countRow = rowCount - 1; countRow >= 0; countRow--) {
                for (countColumn = columnCount - 1; countColumn >= 0; countColumn--) {
                    if (cellScopes[countRow][countColumn] == 0) {
                        defaultCount++;
                    }
                }
            }
            if (defaultCount != 0) {
                spec = settings.GetParent().Get(name);
                try {
                    SetDefault((object)int.Parse(spec));
                } catch (System.FormatException) {
                    throw new System.ArgumentException(StringLookup.sfz(-1029598200) + name + StringLookup.sfz(-1029333770) + spec);
                }
            } else {
                SetDefault(GetCellValue(0, 0));
                // After promotion, code 2 resets row 0's code-2 cells to 0 and clears tileDefaults[0], and
                // code 1 resets column 0's code-1 cells and clears componentDefaults[0]. Code 3 breaks out to
                // the two lines below, which reset only (0,0) and null its cellValues entry. Any other
                // code returns.
                switch (cellScopes[0][0]) {
                default:
                    return;
                case 2:
                    for (firstColumn = columnCount - 1; firstColumn >= 0; firstColumn--) {
                        if (cellScopes[0][firstColumn] == 2) {
                            cellScopes[0][firstColumn] = 0;
                        }
                    }
                    tileDefaults[0] = null;
                    return;
                case 3:
                    break;
                case 1:
                    for (firstRow = rowCount - 1; firstRow >= 0; firstRow--) {
                        if (cellScopes[firstRow][0] == 1) {
                            cellScopes[firstRow][0] = 0;
                        }
                    }
                    componentDefaults[0] = null;
                    return;
                }
                cellScopes[0][0] = 0;
                cellValues[StringLookup.sfz(-1029238480)] = null;
            }
        }
    }
    /// <summary>
    /// Equals int.MaxValue. It is a static field that is not readonly, so it can be reassigned.
    /// </summary>
    internal static int MaxValue = 2147483647;

    /// <summary>
    /// The smallest value over the whole-image value and every tile-component cell.
    /// </summary>
    internal int GetCount() {
        int min = (int)GetDefault();
        for (int t = 0; t < tileCount; t++) {
            for (int c = 0; c < componentCount; c++) {
                int value = (int)GetCellValue(t, c);
                if (value < min) {
                    min = value;
                }
            }
        }
        return min;
    }
}
