/*
 * Builds grid-wide, column, row and cell values for a grid of rowCount by columnCount cells.
 * cellScopes[row][column] holds a scope code per cell (0 grid-wide, 1 column, 2 row, 3 cell), matching
 * the setter each case of the source switch calls. With no spec string in settings, codes and
 * values are copied from the GridSource. With a spec, its tokens select rows and columns and then
 * apply a value to that selection. If no grid-wide value results, one is derived from the source
 * or taken from cell (0,0), and a final pass checks every cell against the source.
 */
using System;

internal sealed partial class TileGrid : TileBase {
    internal TileGrid(int rowCount, int columnCount, byte kind, GridSource source, NestedStringMap settings) : base(rowCount, columnCount, kind) {
        settings.CheckOptions('F', NestedStringMap.GetOptionNames(DrawingSurface.GetOptionTable()));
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
        string spec = settings.Get(StringLookup.sfz(-1029237657));
        // isExplicit decides the outcome of the closing consistency pass: in implicit mode a
        // mismatched cell is overwritten, and in explicit mode it raises an ArgumentException.
        isExplicit = true;
        if (spec == null) {
            isExplicit = false;
            // When this settings flag is on, implicit mode sets only the grid-wide value, always
            // to ParseFilters(sfz(-1029238159)), and returns before any cell code is copied or checked.
            if (settings.GetBool(StringLookup.sfz(-1029238150))) {
                SetDefault(ParseFilters(StringLookup.sfz(-1029238159)));
                return;
            }
            // Walks from the last cell back to (0,0). The order has no effect, because each step
            // writes values derived only from the source for that cell, row, column or grid.
            for (row = rowCount - 1; row >= 0; row--) {
                for (column = columnCount - 1; column >= 0; column--) {
                    // The source's code for the cell picks the level that receives a value. Each
                    // level is filled once, guarded by the null or boolean check before it, so
                    // later cells sharing that row, column or grid reuse it.
                    switch (source.GetScope(row, column)) {
                    default:
                        break;
                    case 0:
                        if (GetDefault() == null) {
                            if (settings.GetBool(StringLookup.sfz(-1029238150))) {
                                SetDefault(ParseFilters(StringLookup.sfz(-1029238159)));
                            }
                            // The pairing used throughout this file: a source string equal to
                            // sfz(-1029238165) maps to ParseFilters(sfz(-1029238159)), and any other string
                            // maps to ParseFilters(sfz(-1029238204)). The source value must be a non-null
                            // string, or the Equals call throws.
                            if (((string)source.GetDefault()).Equals(StringLookup.sfz(-1029238165))) {
                                SetDefault(ParseFilters(StringLookup.sfz(-1029238159)));
                            } else {
                                SetDefault(ParseFilters(StringLookup.sfz(-1029238204)));
                            }
                        }
                        // Recording the code lets the later count of code-0 cells and the (0,0)
                        // promotion see which scope each cell uses.
                        cellScopes[row][column] = 0;
                        continue;
                    case 1:
                        if (!HasComponentDefault(column)) {
                            if (((string)source.GetComponentDefault(column)).Equals(StringLookup.sfz(-1029238165))) {
                                SetComponentDefault(column, ParseFilters(StringLookup.sfz(-1029238159)));
                            } else {
                                SetComponentDefault(column, ParseFilters(StringLookup.sfz(-1029238204)));
                            }
                        }
                        cellScopes[row][column] = 1;
                        continue;
                    case 2:
                        if (!HasTileDefault(row)) {
                            if (((string)source.GetTileDefault(row)).Equals(StringLookup.sfz(-1029238165))) {
                                SetTileDefault(row, ParseFilters(StringLookup.sfz(-1029238159)));
                            } else {
                                SetTileDefault(row, ParseFilters(StringLookup.sfz(-1029238204)));
                            }
                        }
                        cellScopes[row][column] = 2;
                        continue;
                    case 3:
                        if (!HasCellValue(row, column)) {
                            if (((string)source.GetCellValue(row, column)).Equals(StringLookup.sfz(-1029238165))) {
                                SetCellValue(row, column, ParseFilters(StringLookup.sfz(-1029238159)));
                            } else {
                                SetCellValue(row, column, ParseFilters(StringLookup.sfz(-1029238204)));
                            }
                        }
                        cellScopes[row][column] = 3;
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
        // columns through SplitCells, and a W token applies ParseFilters of itself to the current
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
                selectedRows = TileBase.SplitCells(token, tileCount);
                if (scope == 1) {
                    scope = 3;
                } else {
                    scope = 2;
                }
                break;
            case 'C':
            case 'c':
                selectedColumns = TileBase.SplitCells(token, componentCount);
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
                if (settings.GetBool(StringLookup.sfz(-1029238150)) && token.ToUpper().Equals(StringLookup.sfz(-1029238204).ToUpper())) {
                    throw new System.ArgumentException(StringLookup.sfz(-1029238367));
                }
                value = ParseFilters(token);
                // Scope 0 sets the grid-wide value. Scope 3 writes only the cells whose row flag
                // and column flag are both true.
                if (scope == 0) {
                    SetDefault(value);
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
                                SetComponentDefault(columnIndex, value);
                            }
                        }
                    }
                } else if (selectedRows != null && selectedColumns != null) {
                    for (targetRow = selectedRows.Length - 1; targetRow >= 0; targetRow--) {
                        for (targetColumn = selectedColumns.Length - 1; targetColumn >= 0; targetColumn--) {
                            if (selectedRows[targetRow] && selectedColumns[targetColumn]) {
                                SetCellValue(targetRow, targetColumn, value);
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
                if (((string)source.GetDefault()).Equals(StringLookup.sfz(-1029238165))) {
                    SetDefault(ParseFilters(StringLookup.sfz(-1029238159)));
                } else {
                    SetDefault(ParseFilters(StringLookup.sfz(-1029238204)));
                }
            } else {
                // If cellScopes[0][0] is 2, every code-2 cell of row 0 becomes 0 and tileDefaults[0] is cleared.
                // If it is 1, every code-1 cell of column 0 becomes 0 and componentDefaults[0] is cleared. If it
                // is 3, only (0,0) becomes 0 and its cellValues entry is set to null. Code 0 cannot occur
                // here, because defaultCount was zero.
                SetDefault(GetCellValue(0, 0));
                switch (cellScopes[0][0]) {
                case 2:
                    for (firstColumn = columnCount - 1; firstColumn >= 0; firstColumn--) {
                        if (cellScopes[0][firstColumn] == 2) {
                            cellScopes[0][firstColumn] = 0;
                        }
                    }
                    tileDefaults[0] = null;
                    break;
                case 1:
                    for (firstRow = rowCount - 1; firstRow >= 0; firstRow--) {
                        if (cellScopes[firstRow][0] == 1) {
                            cellScopes[firstRow][0] = 0;
                        }
                    }
                    componentDefaults[0] = null;
                    break;
                case 3:
                    cellScopes[0][0] = 0;
                    cellValues[StringLookup.sfz(-1029238480)] = null;
                    break;
                }
            }
        }
        // Compares each cell's source string with IsReversible for that cell. They
        // agree when a string equal to sfz(-1029238165) meets a true result, or any other string
        // meets a false one.
        for (cellRow = rowCount - 1; cellRow >= 0; cellRow--) {
            for (cellColumn = columnCount - 1; cellColumn >= 0; cellColumn--) {
                if (((string)source.GetCellValue(cellRow, cellColumn)).Equals(StringLookup.sfz(-1029238165))) {
                    if (!IsReversible(cellRow, cellColumn)) {
                        if (!isExplicit) {
                            SetCellValue(cellRow, cellColumn, ParseFilters(StringLookup.sfz(-1029238159)));
                        } else {
                            // Explicit mode throws here, and the message names the cell by its row
                            // and column.
                            throw new System.ArgumentException(string.Concat(new string[]{StringLookup.sfz(-1029238467), cellRow.ToString(), StringLookup.sfz(-1029306210), cellColumn.ToString(), StringLookup.sfz(-1029238436)}));
                        }
                    }
                } else if (IsReversible(cellRow, cellColumn)) {
                    if (!isExplicit) {
                        SetCellValue(cellRow, cellColumn, ParseFilters(StringLookup.sfz(-1029238204)));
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
        text = text + StringLookup.sfz(-1029238695) + tileCount.ToString() + StringLookup.sfz(-1029238713) + componentCount.ToString() + StringLookup.sfz(-1029238667);
        {
            DrawingSurface[][] cell;
            int row = 0;
            for (; row < tileCount; row++) {
                for (int column = 0; column < componentCount; column++) {
                    // Each cell's value must be a DrawingSurface[][] with at least two inner
                    // arrays, or the cast or the indexing throws.
                    cell = (DrawingSurface[][])GetFilters(row, column);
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
    private static DrawingSurface[][] ParseFilters(string word) {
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
    internal bool IsReversible(int tile, int component) {
        foreach (DrawingSurface[] filters in (DrawingSurface[][])GetCellValue(tile, component)) {
            foreach (DrawingSurface filter in filters) {
                if (filter.GetFilterKind() != LiftingFilter.Reversible53) {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>The filters that apply to a tile-component cell.</summary>
    private object GetFilters(int tile, int component) {
        return GetCellValue(tile, component);
    }
}
