/*
 * Passes the layout data to the base, creates an empty row list, then runs
 * ReadSubtables once that list exists.
 */
using System.Collections.Generic;

#pragma warning disable
internal class GridBase : ActionBase
{
	protected internal IList<ItemSourceBase> rowList;

	protected internal GridBase(LayoutBlockBase block, int index, int[] values)
		: base(block, index, values)
	{
		rowList = new List<ItemSourceBase>();
		ReadSubtables();
	}

	/// <summary>
	/// The rule the last TryAccept matched, and the run indices of the input glyphs it covers
	/// (glyphs the lookup flag skips may lie between them).
	/// </summary>
	private ChoiceItem acceptedRule;

	private int[] acceptedInput;

	/// <summary>
	/// Reads a ligature (type 4), context (5) or chained context (6) subtable into one row.
	/// </summary>
	protected override void ReadSubtable(int offset)
	{
		BinaryTableReader reader = Reader;
		bool chained = Type == 6;
		reader.Seek(offset);
		int format = reader.ReadUInt16();
		if (Type == 4 || format == 1)
		{
			int coverage = reader.ReadUInt16();
			int[] sets = Block.ReadUInt16Array(reader.ReadUInt16());
			int[] glyphs = ReadCoverage(offset + coverage);
			IDictionary<int, IList<ChoiceItem>> rules = new Dictionary<int, IList<ChoiceItem>>();
			for (int i = 0; i < sets.Length && i < glyphs.Length; i++)
			{
				if (sets[i] != 0)
				{
					rules[glyphs[i]] = ReadRules(offset + sets[i], chained);
				}
			}
			rowList.Add(new ChoiceWidgetInfo(Block, offset, rules, ChoiceOptions.Format1));
		}
		else if (format == 2)
		{
			int coverage = reader.ReadUInt16();
			int[] classes = Block.ReadUInt16Array(chained ? 3 : 1);
			int[] sets = Block.ReadUInt16Array(reader.ReadUInt16());
			IList<IList<ChoiceItem>> groups = new List<IList<ChoiceItem>>();
			foreach (int set in sets)
			{
				groups.Add(set == 0 ? null : ReadRules(offset + set, chained));
			}
			IndexMap[] maps = new IndexMap[classes.Length];
			for (int i = 0; i < classes.Length; i++)
			{
				maps[i] = classes[i] == 0 ? new IndexMap() : TableLocator.ReadClassDefinition(reader, offset + classes[i]);
			}
			ChoiceWidgetInfo row = new ChoiceWidgetInfo(Block, offset, new HashSet<int>(ReadCoverage(offset + coverage)), maps[0], maps[maps.Length / 2], maps[maps.Length - 1], ChoiceOptions.Format2);
			row.SetGroups(groups);
			rowList.Add(row);
		}
		else if (format == 3)
		{
			int[] back = chained ? Block.ReadUInt16Array(reader.ReadUInt16()) : new int[0];
			int inputs = reader.ReadUInt16();
			int records = chained ? 0 : reader.ReadUInt16();
			int[] input = Block.ReadUInt16Array(inputs);
			int[] ahead = chained ? Block.ReadUInt16Array(reader.ReadUInt16()) : new int[0];
			SingleChoice choice = new SingleChoice();
			choice.Records = Block.ReadUInt16Array((chained ? reader.ReadUInt16() : records) * 2);
			choice.BacktrackSets = ReadSets(offset, back);
			choice.InputSets = ReadSets(offset, input);
			choice.LookaheadSets = ReadSets(offset, ahead);
			rowList.Add(new ChoiceWidgetInfo(Block, offset, choice, ChoiceOptions.Format3));
		}
	}

	/// <summary>
	/// Reads a rule set: a count and offsets of its rules. A ligature rule is the ligature glyph
	/// and its components; a context rule its input and (subtable index, lookup index) records; a
	/// chained rule adds the glyphs before (nearest first) and after the input.
	/// </summary>
	private IList<ChoiceItem> ReadRules(int offset, bool chained)
	{
		BinaryTableReader reader = Reader;
		reader.Seek(offset);
		IList<ChoiceItem> rules = new List<ChoiceItem>();
		foreach (int rule in Block.ReadUInt16Array(reader.ReadUInt16()))
		{
			reader.Seek(offset + rule);
			ChoiceItem item = new ChoiceItem();
			if (Type == 4)
			{
				item.Ligature = reader.ReadUInt16();
				item.Input = Block.ReadUInt16Array(reader.ReadUInt16() - 1);
			}
			else
			{
				item.Backtrack = chained ? Block.ReadUInt16Array(reader.ReadUInt16()) : new int[0];
				int inputs = reader.ReadUInt16();
				int records = chained ? 0 : reader.ReadUInt16();
				item.Input = Block.ReadUInt16Array(inputs - 1);
				item.Lookahead = chained ? Block.ReadUInt16Array(reader.ReadUInt16()) : new int[0];
				item.Records = Block.ReadUInt16Array((chained ? reader.ReadUInt16() : records) * 2);
			}
			rules.Add(item);
		}
		return rules;
	}

	private ICollection<int>[] ReadSets(int offset, int[] coverages)
	{
		ICollection<int>[] sets = new ICollection<int>[coverages.Length];
		for (int i = 0; i < sets.Length; i++)
		{
			sets[i] = new HashSet<int>(ReadCoverage(offset + coverages[i]));
		}
		return sets;
	}

	/// <summary>
	/// Keeps the run and looks, row by row, for the first rule that matches at its offset, over
	/// the glyphs the lookup flag does not skip.
	/// </summary>
	internal override bool TryAccept(SegmentList segments)
	{
		this.segments = segments;
		int at = segments.GetOffset();
		if (at < 0 || at >= segments.GetItems().Count || Skipped(at))
		{
			return false;
		}
		List<int> kept = new List<int>();
		List<SortItem> glyphs = new List<SortItem>();
		for (int i = 0; i < segments.GetItems().Count; i++)
		{
			if (!Skipped(i))
			{
				kept.Add(i);
				glyphs.Add(segments.GetItems()[i]);
			}
		}
		int first = kept.IndexOf(at);
		foreach (ItemSourceBase row in rowList)
		{
			foreach (ChoiceItem rule in row.GetItems(Glyph(at)))
			{
				int length = row.Match(rule, glyphs, first);
				if (length > 0)
				{
					acceptedRule = rule;
					acceptedInput = kept.GetRange(first, length).ToArray();
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Puts a ligature in place of its first component (taking the texts of all) and drops the
	/// others, or runs the matched rule's lookups at their input glyphs; the run's offset then
	/// moves past the input.
	/// </summary>
	internal override void Apply(int index)
	{
		ChoiceItem rule = acceptedRule;
		int[] input = (int[])acceptedInput.Clone();
		SegmentList run = segments;
		if (rule.Ligature >= 0)
		{
			List<string> texts = run.GetTexts();
			for (int k = 1; k < input.Length && texts.Count > 0; k++)
			{
				texts[index] += texts[input[k]];
			}
			for (int k = input.Length - 1; k > 0; k--)
			{
				if (texts.Count > 0)
				{
					texts.RemoveAt(input[k]);
				}
				run.GetItems().RemoveAt(input[k]);
			}
			run.SetLength(run.GetLength() - (input.Length - 1));
			Replace(index, 1, new int[] { rule.Ligature });
			return;
		}
		for (int i = 0; i + 1 < rule.Records.Length; i += 2)
		{
			ActionBase lookup = Block.Lookup(rule.Records[i + 1]);
			if (lookup == null || rule.Records[i] >= input.Length)
			{
				continue;
			}
			int at = input[rule.Records[i]];
			run.SetOffset(at);
			if (lookup.TryAccept(run))
			{
				int count = run.GetItems().Count;
				lookup.Apply(at);
				for (int j = 0; j < input.Length; j++)
				{
					input[j] += input[j] > at ? run.GetItems().Count - count : 0;
				}
			}
		}
		run.SetOffset(input[input.Length - 1] + 1);
	}
}
