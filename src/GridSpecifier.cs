/// <summary>
/// Fills a grid of rows by columns from one settings entry, and uses the parent settings when that
/// entry is missing. The value is split into tokens. A token starting with lowercase 'c' selects
/// columns and one starting with 't' selects rows, each through SplitCells. Every other token must
/// match an allowed value, ignoring case, and is applied to whatever the masks before it selected,
/// or to the whole grid if nothing was selected. After parsing, if no grid-wide entry exists, the
/// default is taken from the parent or lifted out of cell (0,0).
/// </summary>
internal sealed class GridSpecifier : TileBase {
	internal GridSpecifier(
			int rows,
			int columns,
			byte kind,
			string key,
			string[] allowedValues,
			NestedStringMap settings)
		: base(
			rows,
			columns,
			kind) {
		byte state;
		string value = settings.Get(key);
		string token;
		bool[] rowMask,
			columnMask;
		bool allowed = false;
		int rowSlot,
			columnSlot,
			outerRow,
			innerColumn,
			clearColumn,
			clearRow,
			firstCheck;
		// Missing key: the parent's value for the same key is checked against allowedValues and
		// becomes the whole-grid value. No tokens are parsed in this case.
		if (value == null) {
			value = settings.GetParent().Get(
				key);
			for (firstCheck = allowedValues.Length - 1; firstCheck >= 0; firstCheck--) {
				if (value.ToUpper().Equals(
						allowedValues[firstCheck].ToUpper())) {
					allowed = true;
				}
			}

			if (!allowed) {
				throw new System.ArgumentException(
					StringLookup.Get(-1029499014));
			}

			SetDefault(value);
			return;
		}

		int tokenCheck,
			row,
			column,
			fallbackCheck,
			emptyCells;
		TokenReader reader
			= new TokenReader(
				value);
		// state records which masks come before the next value token: 0 none, 1 columns only, 2
		// rows only, 3 both in either order. For example, a column token, then a row token, then
		// value V moves state through 1 and 3, and V then goes to every selected cell.
		state = 0;
		rowMask = null;
		columnMask = null;
		while (reader.HasMoreTokens()) {
			token = reader.NextToken();
			char prefix = token[0];
			// The prefix tests come before the allowed-value check, so any token that starts with
			// lowercase 'c' or 't' is always read as a mask. A second mask of the same kind
			// replaces the first one.
			if (prefix == 'c') {
				columnMask = SplitCells(
					token,
					componentCount);
				if (state == 2) {
					state = 3;
					continue;
				}

				state = 1;
				continue;
			}

			if (prefix == 't') {
				rowMask = SplitCells(
					token,
					tileCount);
				if (state == 1) {
					state = 3;
					continue;
				}

				state = 2;
				continue;
			}

			// allowed is reset for each value token and becomes true if any allowed value matches,
			// comparing the ToUpper forms.
			allowed = false;
			for (tokenCheck = allowedValues.Length - 1; tokenCheck >= 0; tokenCheck--) {
				if (token.ToUpper().Equals(
						allowedValues[tokenCheck].ToUpper())) {
					allowed = true;
				}
			}

			if (!allowed) {
				throw new System.ArgumentException(
					StringLookup.Get(-1029499014));
			}

			// Depending on state, the value goes to the whole grid, to each selected row through
			// the tile default, to each selected column, or to each cell that lies in both masks. The loops
			// walk from the highest index down.
			if (state == 0) {
				SetDefault(token);
			} else if (state == 2) {
				if (rowMask != null) {
					for (
							rowSlot = rowMask.Length - 1;
							rowSlot >= 0;
							rowSlot--) {
						if (rowMask[rowSlot]) {
							SetTileDefault(
								rowSlot,
								token);
						}
					}
				}
			} else if (state == 1) {
				if (columnMask != null) {
					for (columnSlot = columnMask.Length - 1; columnSlot >= 0; columnSlot--) {
						if (columnMask[columnSlot]) {
							SetComponentDefault(
								columnSlot,
								token);
						}
					}
				}
			} else if (rowMask != null
				&& columnMask != null) {
				for (outerRow = rowMask.Length - 1; outerRow >= 0; outerRow--) {
					for (
							innerColumn = columnMask.Length - 1;
							innerColumn >= 0;
							innerColumn--) {
						if (rowMask[outerRow]
							&& columnMask[innerColumn]) {
							SetCellValue(
								outerRow,
								innerColumn,
								token);
						}
					}
				}
			}

			// Masks apply only to the next value token. Clearing them here means a later value
			// with no new mask goes to the whole grid.
			state = 0;
			rowMask = null;
			columnMask = null;
		}

		// This step runs only when no whole-grid value is set. An cellScopes entry of 0 counts as an unset
		// cell.
		if (GetDefault()
				== null) {
			emptyCells = 0;
			for (
					row = rows - 1; row >= 0; row--) {
				for (
						column = columns - 1; column >= 0; column--) {
					if (cellScopes[row][column] == 0) {
						emptyCells++;
					}
				}
			}

			// If any cell is unset, the parent's value for key becomes the whole-grid value and
			// the constructor returns, skipping the (0,0) handling below.
			if (emptyCells != 0) {
				value = settings.GetParent().Get(
					key);
				allowed = false;
				for (
						fallbackCheck = allowedValues.Length - 1; fallbackCheck >= 0; fallbackCheck--) {
					if (value.ToUpper().Equals(
							allowedValues[fallbackCheck].ToUpper())) {
						allowed = true;
					}
				}

				// The error message is built from lookup text around both the key and the rejected
				// value.
				if (!allowed) {
					throw new System.ArgumentException(
						StringLookup.Get(-1029499261)
						+ key
						+ StringLookup.Get(-1029499225)
						+ value);
				}

				SetDefault(value);
				return;
			}

			// Every cell is set, so cell (0,0)'s entry becomes the whole-grid value. The marker
			// stored at cellScopes[0][0] then decides what gets cleared.
			SetDefault(
				GetCellValue(
					0,
					0));
			switch (cellScopes[0][0]) {
				// Any marker other than 1, 2 or 3 leaves cellScopes unchanged.
				default: {
					return;
				}

				// Marker 2: every 2 in row 0 is reset to 0, and row 0's slot in tileDefaults is set
				// to null.
				case 2: {
					for (clearColumn = columns - 1; clearColumn >= 0; clearColumn--) {
						if (cellScopes[0][clearColumn] == 2) {
							cellScopes[0][clearColumn] = 0;
						}
					}

					tileDefaults[0] = null;
					return;
				}

				// Marker 1: every 1 in column 0 is reset to 0, and column 0's slot in
				// componentDefaults is set to null.
				case 1: {
					for (clearRow = rows - 1; clearRow >= 0; clearRow--) {
						if (cellScopes[clearRow][0] == 1) {
							cellScopes[clearRow][0] = 0;
						}
					}

					componentDefaults[0] = null;
					return;
				}

				case 3: {
					break;
				}
			}

			// Reached only for marker 3. Only cell (0,0) is reset, and one cellValues entry is set to
			// null.
			cellScopes[0][0] = 0;
			cellValues[StringLookup.Get(-1029238480)] = null;
		}
	}
}
