/*
 * Builds grid-wide, column, row and cell values for a grid of rowCount by columnCount cells.
 * iiq[row][column] holds a scope code per cell (0 grid-wide, 1 column, 2 row, 3 cell), matching
 * the setter each case of the source switch calls. With no spec string in settings, codes and
 * values are copied from the GridSource. With a spec, its tokens select rows and columns and then
 * apply a value to that selection. If no grid-wide value results, one is derived from the source
 * or taken from cell (0,0), and a final pass checks every cell against the source.
 */
using System;

internal sealed partial class TileGrid : TileBase {
    internal TileGrid(int rowCount, int columnCount, byte kind, GridSource source, NestedStringMap settings) : base(rowCount, columnCount, kind) {
        settings.__n775ec131a3cf0dfc3f629baa('F', NestedStringMap.plu(DrawingSurface.epj()));
        int row, column;
        byte scope;
        bool[] selectedRows, selectedColumns;
        int cellRow, cellColumn;
        char prefix;
        string token;
        int rowIndex, columnIndex, targetRow, targetColumn, firstColumn, firstRow;
        DrawingSurface[][] value;
        int countRow, countColumn;
        bool isExplicit;
        int defaultCount;
        // A missing spec means implicit mode, where each cell's scope comes from the source and
        // not from parsed tokens.
        string spec = settings.__n775ec131a3cf0dfc3f629baa(StringLookup.sfz(-1029237657));
        // isExplicit decides the outcome of the closing consistency pass: in implicit mode a
        // mismatched cell is overwritten, and in explicit mode it raises an ArgumentException.
        isExplicit = true;
        if (spec == null) {
            isExplicit = false;
            // When this settings flag is on, implicit mode sets only the grid-wide value, always
            // to lnf(sfz(-1029238159)), and returns before any cell code is copied or checked.
            if (settings.__ndbe8c535b286b53caab92caa(StringLookup.sfz(-1029238150))) {
                __nd9e668088a2fe423a39fb7a2(lnf(StringLookup.sfz(-1029238159)));
                return;
            }
            // Walks from the last cell back to (0,0). The order has no effect, because each step
            // writes values derived only from the source for that cell, row, column or grid.
            for (row = rowCount - 1; row >= 0; row--) {
                for (column = columnCount - 1; column >= 0; column--) {
                    // The source's code for the cell picks the level that receives a value. Each
                    // level is filled once, guarded by the null or boolean check before it, so
                    // later cells sharing that row, column or grid reuse it.
                    switch (source.__nd7d4d06b776ffc847c5bd80e(row, column)) {
                    default:
                        break;
                    case 0:
                        if (__nc429d321023fa8d93c0097cf() == null) {
                            if (settings.__ndbe8c535b286b53caab92caa(StringLookup.sfz(-1029238150))) {
                                __nd9e668088a2fe423a39fb7a2(lnf(StringLookup.sfz(-1029238159)));
                            }
                            // The pairing used throughout this file: a source string equal to
                            // sfz(-1029238165) maps to lnf(sfz(-1029238159)), and any other string
                            // maps to lnf(sfz(-1029238204)). The source value must be a non-null
                            // string, or the Equals call throws.
                            if (((string)source.__nc429d321023fa8d93c0097cf()).Equals(StringLookup.sfz(-1029238165))) {
                                __nd9e668088a2fe423a39fb7a2(lnf(StringLookup.sfz(-1029238159)));
                            } else {
                                __nd9e668088a2fe423a39fb7a2(lnf(StringLookup.sfz(-1029238204)));
                            }
                        }
                        // Recording the code lets the later count of code-0 cells and the (0,0)
                        // promotion see which scope each cell uses.
                        iiq[row][column] = 0;
                        continue;
                    case 1:
                        if (!__nad14314ed95f320a5f720802(column)) {
                            if (((string)source.__nd9e668088a2fe423a39fb7a2(column)).Equals(StringLookup.sfz(-1029238165))) {
                                __nd9e668088a2fe423a39fb7a2(column, lnf(StringLookup.sfz(-1029238159)));
                            } else {
                                __nd9e668088a2fe423a39fb7a2(column, lnf(StringLookup.sfz(-1029238204)));
                            }
                        }
                        iiq[row][column] = 1;
                        continue;
                    case 2:
                        if (!__n7bfd790fc1f46f7da8ad382f(row)) {
                            if (((string)source.__nc429d321023fa8d93c0097cf(row)).Equals(StringLookup.sfz(-1029238165))) {
                                __nc429d321023fa8d93c0097cf(row, lnf(StringLookup.sfz(-1029238159)));
                            } else {
                                __nc429d321023fa8d93c0097cf(row, lnf(StringLookup.sfz(-1029238204)));
                            }
                        }
                        iiq[row][column] = 2;
                        continue;
                    case 3:
                        if (!__n42cca54144ce767a520f8b4b(row, column)) {
                            if (((string)source.__nd9e668088a2fe423a39fb7a2(row, column)).Equals(StringLookup.sfz(-1029238165))) {
                                __nd9e668088a2fe423a39fb7a2(row, column, lnf(StringLookup.sfz(-1029238159)));
                            } else {
                                __nd9e668088a2fe423a39fb7a2(row, column, lnf(StringLookup.sfz(-1029238204)));
                            }
                        }
                        iiq[row][column] = 3;
                        continue;
                    }
                    // Reached only for a code outside 0 to 3, because every handled case ends with
                    // continue.
                    throw new System.ArgumentException(StringLookup.sfz(-1029238374));
                }
            }
            return;
        }
        // Explicit mode reads tokens in order. A T or C token (either case) selects rows or
        // columns through SplitCells, and a W token applies lnf of itself to the current
        // selection.
        TokenReader reader = new TokenReader(spec);
        // scope tracks the selection: 0 none, 1 columns only, 2 rows only, 3 both. For example,
        // the tokens T…, C…, W… move scope from 0 to 2 to 3, so the value lands on every selected
        // row and column intersection.
        scope = 0;
        selectedRows = null;
        selectedColumns = null;
        while (reader.HasMoreTokens()) {
            token = reader.NextToken();
            prefix = token[0];
            switch (prefix) {
            case 'T':
            case 't':
                selectedRows = TileBase.SplitCells(token, iio);
                if (scope == 1) {
                    scope = 3;
                } else {
                    scope = 2;
                }
                break;
            case 'C':
            case 'c':
                selectedColumns = TileBase.SplitCells(token, iip);
                if (scope == 2) {
                    scope = 3;
                } else {
                    scope = 1;
                }
                break;
            case 'W':
            case 'w':
                // With the settings flag on, a W token equal to sfz(-1029238204), ignoring case,
                // is rejected.
                if (settings.__ndbe8c535b286b53caab92caa(StringLookup.sfz(-1029238150)) && token.ToUpper().Equals(StringLookup.sfz(-1029238204).ToUpper())) {
                    throw new System.ArgumentException(StringLookup.sfz(-1029238367));
                }
                value = lnf(token);
                // Scope 0 sets the grid-wide value. Scope 3 writes only the cells whose row flag
                // and column flag are both true.
                if (scope == 0) {
                    __nd9e668088a2fe423a39fb7a2(value);
                } else if (scope == 2) {
                    if (selectedRows != null) {
                        for (rowIndex = selectedRows.Length - 1; rowIndex >= 0; rowIndex--) {
                            if (selectedRows[rowIndex]) {
                                __nc429d321023fa8d93c0097cf(rowIndex, value);
                            }
                        }
                    }
                } else if (scope == 1) {
                    if (selectedColumns != null) {
                        for (columnIndex = selectedColumns.Length - 1; columnIndex >= 0; columnIndex--) {
                            if (selectedColumns[columnIndex]) {
                                __nd9e668088a2fe423a39fb7a2(columnIndex, value);
                            }
                        }
                    }
                } else if (selectedRows != null && selectedColumns != null) {
                    for (targetRow = selectedRows.Length - 1; targetRow >= 0; targetRow--) {
                        for (targetColumn = selectedColumns.Length - 1; targetColumn >= 0; targetColumn--) {
                            if (selectedRows[targetRow] && selectedColumns[targetColumn]) {
                                __nd9e668088a2fe423a39fb7a2(targetRow, targetColumn, value);
                            }
                        }
                    }
                }
                // One W token consumes the selection, so each value needs its own T or C tokens
                // before it.
                scope = 0;
                selectedRows = null;
                selectedColumns = null;
                break;
            default:
                // Any other leading character aborts, with the offending token appended to the
                // message.
                throw new System.ArgumentException(string.Concat(StringLookup.sfz(-1029238293), token));
            }
        }
        // If no grid-wide value was set and at least one cell has code 0, a default is derived
        // from the source's grid-wide string using the same pairing. Otherwise the value of cell
        // (0,0) becomes the grid-wide value.
        if (__nc429d321023fa8d93c0097cf() == null) {
            defaultCount = 0;
            for (countRow = rowCount - 1; countRow >= 0; countRow--) {
                for (countColumn = columnCount - 1; countColumn >= 0; countColumn--) {
                    if (iiq[countRow][countColumn] == 0) {
                        defaultCount++;
                    }
                }
            }
            if (defaultCount != 0) {
                if (((string)source.__nc429d321023fa8d93c0097cf()).Equals(StringLookup.sfz(-1029238165))) {
                    __nd9e668088a2fe423a39fb7a2(lnf(StringLookup.sfz(-1029238159)));
                } else {
                    __nd9e668088a2fe423a39fb7a2(lnf(StringLookup.sfz(-1029238204)));
                }
            } else {
                // If iiq[0][0] is 2, every code-2 cell of row 0 becomes 0 and iit[0] is cleared.
                // If it is 1, every code-1 cell of column 0 becomes 0 and iis[0] is cleared. If it
                // is 3, only (0,0) becomes 0 and its iiu entry is set to null. Code 0 cannot occur
                // here, because defaultCount was zero.
                __nd9e668088a2fe423a39fb7a2(__nd9e668088a2fe423a39fb7a2(0, 0));
                switch (iiq[0][0]) {
                case 2:
                    for (firstColumn = columnCount - 1; firstColumn >= 0; firstColumn--) {
                        if (iiq[0][firstColumn] == 2) {
                            iiq[0][firstColumn] = 0;
                        }
                    }
                    iit[0] = null;
                    break;
                case 1:
                    for (firstRow = rowCount - 1; firstRow >= 0; firstRow--) {
                        if (iiq[firstRow][0] == 1) {
                            iiq[firstRow][0] = 0;
                        }
                    }
                    iis[0] = null;
                    break;
                case 3:
                    iiq[0][0] = 0;
                    iiu[StringLookup.sfz(-1029238480)] = null;
                    break;
                }
            }
        }
        // Compares each cell's source string with __nc5bc48302f4424aea6c22b7e for that cell. They
        // agree when a string equal to sfz(-1029238165) meets a true result, or any other string
        // meets a false one.
        for (cellRow = rowCount - 1; cellRow >= 0; cellRow--) {
            for (cellColumn = columnCount - 1; cellColumn >= 0; cellColumn--) {
                if (((string)source.__nd9e668088a2fe423a39fb7a2(cellRow, cellColumn)).Equals(StringLookup.sfz(-1029238165))) {
                    if (!__nc5bc48302f4424aea6c22b7e(cellRow, cellColumn)) {
                        if (!isExplicit) {
                            __nd9e668088a2fe423a39fb7a2(cellRow, cellColumn, lnf(StringLookup.sfz(-1029238159)));
                        } else {
                            // Explicit mode throws here, and the message names the cell by its row
                            // and column.
                            throw new System.ArgumentException(string.Concat(new string[]{StringLookup.sfz(-1029238467), cellRow.ToString(), StringLookup.sfz(-1029306210), cellColumn.ToString(), StringLookup.sfz(-1029238436)}));
                        }
                    }
                } else if (__nc5bc48302f4424aea6c22b7e(cellRow, cellColumn)) {
                    if (!isExplicit) {
                        __nd9e668088a2fe423a39fb7a2(cellRow, cellColumn, lnf(StringLookup.sfz(-1029238204)));
                    } else {
                        throw new System.ArgumentException(string.Concat(new string[]{StringLookup.sfz(-1029238467), cellRow.ToString(), StringLookup.sfz(-1029306210), cellColumn.ToString(), StringLookup.sfz(-1029238575)}));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Lists the grid size, then walks the cells in row-major order, appending both DrawingSurface
    /// arrays of each cell's value.
    /// </summary>
    public override string ToString() {
        string text = string.Empty;
        text = text + StringLookup.sfz(-1029238695) + iio.ToString() + StringLookup.sfz(-1029238713) + iip.ToString() + StringLookup.sfz(-1029238667);
        {
            DrawingSurface[][] cell;
            int row = 0;
            for (; row < iio; row++) {
                for (int column = 0; column < iip; column++) {
                    // Each cell's value must be a DrawingSurface[][] with at least two inner
                    // arrays, or the cast or the indexing throws.
                    cell = (DrawingSurface[][])__nc429d321023fa8d93c0097cf(row, column);
                    text = text + StringLookup.sfz(-1029238660) + row.ToString() + StringLookup.sfz(-1029238682) + column.ToString() + StringLookup.sfz(-1029234800);
                    text += StringLookup.sfz(-1029234789);
                    for (int i = 0; i < cell[0].Length; i++) {
                        // A null surface adds only the separator, because ?. yields null and
                        // string concatenation treats null as empty.
                        text = text + StringLookup.sfz(-1029434832) + cell[0][i]?.ToString();
                    }
                    text += StringLookup.sfz(-1029234811);
                    for (int j = 0; j < cell[1].Length; j++) {
                        text = text + StringLookup.sfz(-1029434832) + cell[1][j]?.ToString();
                    }
                    text += StringLookup.sfz(-1029355263);
                }
            }
        }
        return text;
    }

    /// <summary>
    /// The horizontal and vertical analysis filters a spec word names, in the word syntax of the
    /// JPEG 2000 coding options: "w5x3" the reversible 5/3 filter, "w9x7" the irreversible 9/7
    /// filter (letters in either case). Any other word throws ArgumentException.
    /// </summary>
    private static DrawingSurface[][] lnf(string word) {
        string name = word.ToLowerInvariant();
        if (name != "w5x3" && name != "w9x7") {
            throw new ArgumentException("Unknown wavelet filter: " + word);
        }
        DrawingSurface filter = new LiftingFilter(name == "w5x3");
        return new DrawingSurface[][] { new DrawingSurface[] { filter }, new DrawingSurface[] { filter } };
    }

    /// <summary>
    /// Whether every filter that applies to a tile-component cell is reversible.
    /// </summary>
    internal bool __nc5bc48302f4424aea6c22b7e(int tile, int component) {
        foreach (DrawingSurface[] filters in (DrawingSurface[][])__nd9e668088a2fe423a39fb7a2(tile, component)) {
            foreach (DrawingSurface filter in filters) {
                if (filter.__n5b02231d39abfaf9d0b7304d() != LiftingFilter.Reversible53) {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>The filters that apply to a tile-component cell.</summary>
    private object __nc429d321023fa8d93c0097cf(int tile, int component) {
        return __nd9e668088a2fe423a39fb7a2(tile, component);
    }
}
