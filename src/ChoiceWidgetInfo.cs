using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Holds one of three choice sources for a widget at an index, depending on which constructor ran;
/// fields that belong to the other constructors stay null.
/// </summary>
internal sealed class ChoiceWidgetInfo : ItemSourceBase
{
	private IDictionary<int, IList<ChoiceItem>> choicesByIndex;

	private ChoiceOptions options;

	private ICollection<int> selectedIndices;

	private IList<IList<ChoiceItem>> choiceGroups;

	/// <summary>
	/// The three maps are set only by the constructor that takes selected indices.
	/// </summary>
	private IndexMap indexMap;

	private IndexMap valueMap;

	private IndexMap displayMap;

	private ChoiceItem singleChoice;

	#region BuildMethods

	internal ChoiceWidgetInfo(LayoutBlockBase block, int index, IDictionary<int, IList<ChoiceItem>> choices, ChoiceOptions choiceOptions) : base(block, index)
	{
		choicesByIndex = choices;
		options = choiceOptions;
	}

	internal ChoiceWidgetInfo(LayoutBlockBase block, int index, ICollection<int> indices, IndexMap indexes, IndexMap values, IndexMap displays, ChoiceOptions choiceOptions) : base(block, index)
	{
		selectedIndices = indices;
		indexMap = indexes;
		valueMap = values;
		displayMap = displays;
		options = choiceOptions;
	}

	internal ChoiceWidgetInfo(LayoutBlockBase block, int index, SingleChoice choice, ChoiceOptions choiceOptions) : base(block, index)
	{
		singleChoice = choice;
		options = choiceOptions;
	}

	#endregion

	/// <summary>
	/// Sets the rule sets of a by-class subtable, one per class of the first input glyph.
	/// </summary>
	internal void SetGroups(IList<IList<ChoiceItem>> groups)
	{
		choiceGroups = groups;
	}

	/// <summary>
	/// The rules that may start at the given glyph: those listed for it (by glyph), those of its
	/// input class when it is covered (by class), or the one rule when its first coverage holds it.
	/// </summary>
	internal override IList<ChoiceItem> GetItems(int index)
	{
		IList<ChoiceItem> rules = null;
		if (options == ChoiceOptions.Format1)
		{
			choicesByIndex.TryGetValue(index, out rules);
		}
		else if (options == ChoiceOptions.Format2 && selectedIndices.Contains(index))
		{
			int group = ClassOf(valueMap, index);
			rules = choiceGroups != null && group < choiceGroups.Count ? choiceGroups[group] : null;
		}
		else if (options == ChoiceOptions.Format3 && ((SingleChoice)singleChoice).InputSets[0].Contains(index))
		{
			rules = new ChoiceItem[] { singleChoice };
		}
		return rules ?? new ChoiceItem[0];
	}

	/// <summary>
	/// Checks the glyphs before (nearest first), in and after a rule's input at the given index;
	/// gives the number of input glyphs, or -1.
	/// </summary>
	internal override int Match(ChoiceItem rule, List<SortItem> items, int at)
	{
		SingleChoice sets = rule as SingleChoice;
		int back = sets != null ? sets.BacktrackSets.Length : rule.Backtrack.Length;
		int inputs = sets != null ? sets.InputSets.Length : rule.Input.Length + 1;
		int ahead = sets != null ? sets.LookaheadSets.Length : rule.Lookahead.Length;
		if (at - back < 0 || at + inputs + ahead > items.Count)
		{
			return -1;
		}
		for (int i = 0; i < back; i++)
		{
			if (!Fits(rule, 0, i, items[at - 1 - i].GetPosition()))
			{
				return -1;
			}
		}
		for (int i = 1; i < inputs + ahead; i++)
		{
			if (!(i < inputs ? Fits(rule, 1, i, items[at + i].GetPosition()) : Fits(rule, 2, i - inputs, items[at + i].GetPosition())))
			{
				return -1;
			}
		}
		return inputs;
	}

	/// <summary>
	/// Whether a glyph fits entry i of a rule's backtrack (part 0), input (1) or lookahead (2).
	/// </summary>
	private bool Fits(ChoiceItem rule, int part, int i, int glyph)
	{
		SingleChoice sets = rule as SingleChoice;
		if (sets != null)
		{
			return (part == 0 ? sets.BacktrackSets : part == 1 ? sets.InputSets : sets.LookaheadSets)[i].Contains(glyph);
		}
		int expected = part == 0 ? rule.Backtrack[i] : part == 1 ? rule.Input[i - 1] : rule.Lookahead[i];
		if (options == ChoiceOptions.Format1)
		{
			return glyph == expected;
		}
		return ClassOf(part == 0 ? indexMap : part == 1 ? valueMap : displayMap, glyph) == expected;
	}

	private static int ClassOf(IndexMap map, int glyph)
	{
		int value;
		return map != null && map.Map.TryGetValue(glyph, out value) ? value : 0;
	}
}
