/// <summary>
/// Holds one data item plus two optional numbers, each of which must lie in the inclusive range 1
/// to 999. For example, 1 and 999 pass, while 0 or 1000 throw ArgumentException. The internal
/// constructor checks only the values that are not null. The private constructor builds the object
/// from a node list. A ByteData item becomes the data, with the last one winning. A context entry
/// with version 0 or 1 is unwrapped from its tag and becomes the first or second value and is
/// range-checked; any other version throws. Items of other types are ignored, and a value that
/// never appears stays null.
/// </summary>
internal sealed class BoundedSelection : IdentifiedValue {
	private readonly ByteData data;
	private readonly ByteData first;
	private readonly ByteData second;
	private readonly int minFirst = 1;
	private readonly int maxFirst = 999;
	private readonly int minSecond = 1;
	private readonly int maxSecond = 999;
	internal BoundedSelection(ByteData data, ByteData first, ByteData second) {
		if (first != null) {
			if (first.GetNumber().IntValue() < minFirst || first.GetNumber().IntValue() > maxFirst) {
				throw new System.ArgumentException(StringLookup.Get(-1029562341));
			}
		}

		if (second != null) {
			if (second.GetNumber().IntValue() < minSecond || second.GetNumber().IntValue() > maxSecond) {
				throw new System.ArgumentException(StringLookup.Get(-1029562321));
			}
		}

		this.data = data;
		this.first = first;
		this.second = second;
	}

	private BoundedSelection(NodeList items) {
		minFirst = 1;
		maxFirst = 999;
		minSecond = 1;
		maxSecond = 999;
		for (int index = 0; index < items.Count(); index++) {
			if (items[index] is ByteData itemData) {
				data = itemData;
			} else if (items[index] is TaggedObject entry) {
				switch (entry.GetVersion()) {
					case 0: {
						first = ByteData.FromTagged(entry, false);
						if (first.GetNumber().IntValue() < minFirst ||
							first.GetNumber().IntValue() > maxFirst) {
							throw new System.ArgumentException(
								StringLookup.Get(-1029562269));
						}

						break;
					}

					case 1: {
						second = ByteData.FromTagged(entry, false);
						if (second.GetNumber().IntValue() < minSecond ||
							second.GetNumber().IntValue() > maxSecond) {
							throw new System.ArgumentException(
								StringLookup.Get(-1029562269));
						}

						break;
					}

					default: {
						throw new System.ArgumentException(
							StringLookup.Get(-1029555992));
					}
				}
			}
		}
	}

	internal static BoundedSelection GetInstance(object obj) {
		if (obj == null || obj is BoundedSelection) {
			return (BoundedSelection)obj;
		}
		return new BoundedSelection(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// SEQUENCE { data OPTIONAL, [0] IMPLICIT first OPTIONAL, [1] IMPLICIT second OPTIONAL }.
	/// </summary>
	public override Asn1ValueBase Identity() {
		return NodeList.Of(data, first == null ? null : new ContextValue(false, 0, first), second == null ? null : new ContextValue(false, 1, second));
	}
}
