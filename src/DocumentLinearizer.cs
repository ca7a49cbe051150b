/// <summary>
/// Groups the types used for export bookkeeping. These include cached static delegates with
/// singleton instances and a buffer backed by a MemoryStream. They also include an export context
/// that records a chunk buffer, keyed entries, an enabled flag and an object count read at
/// construction. The rest are holder classes for graph, progress and cache state, and a signature
/// status with four values. The holder classes only carry fields: adjacency lists, visited and
/// pending int sets, distances, spans and per-key offsets, shared by whatever code fills them.
/// </summary>
internal static class DocumentLinearizer
{
	[System.Serializable]
	private sealed class DelegateCache
	{
		/// <summary>
		/// Static slot for a cached predicate, which starts out null.
		/// </summary>
		public static System.Func<RecordBase, bool> Predicate;

		public static readonly DocumentLinearizer.DelegateCache Instance = new DocumentLinearizer.DelegateCache();
	}

	private sealed class MemoryBuffer
	{
		public MemoryBuffer()
		{
		}

		/// <summary>
		/// position and length start at zero, and each MemoryBuffer creates its own stream.
		/// </summary>
		private int position;

		private int length;

		private readonly System.IO.MemoryStream stream = new System.IO.MemoryStream();
	}

	private sealed class ExportContext
	{
		private readonly int objectCount;

		public ExportContext(ChunkBuffer buffer, KeyedValueList entries, bool enabled)
		{
			this.buffer = buffer;
			this.entries = entries;
			this.enabled = enabled;
			// The entry fetched from GetRecords() under this key is cast to IntPair through object. If
			// the entry has another type, the cast throws and no context is created.
			this.objectCount = ((IntPair)(object)buffer.GetRecords()[StringLookup.sfz(-1029323206)]).GetFirst();
		}

		[System.Serializable]
		internal sealed class LambdaCache
		{
			public static System.Func<System.Collections.Generic.KeyValuePair<int, RecordBase>, bool> EntryFilter;

			public static System.Func<System.Collections.Generic.KeyValuePair<int, RecordBase>, int> EntryCount;

			public static System.Func<int, int> IntIdentity;

			public static System.Func<System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>>, System.ValueTuple<int, System.Collections.Generic.List<int>>> PairToTuple;

			public static System.Func<System.Collections.Generic.List<int>, System.Collections.Generic.IEnumerable<int>> ListFlatten;

			public static System.Func<System.Collections.Generic.KeyValuePair<int, int>, int> PairKeyValue;

			public static System.Func<System.Collections.Generic.KeyValuePair<int, int>, int> PairKeyOf;

			public static System.Func<System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>>, System.ValueTuple<int, System.Collections.Generic.List<int>>> PairToTupleProjection;

			public static System.Func<int, int> IntMapper;

			public static System.Func<System.Collections.Generic.KeyValuePair<int, RecordBase>, int> EntryIntSelector;

			public static System.Func<int, RecordBase> IntToEntry;

			public static System.Func<int, int> IntOffset;

			public static System.Func<System.Collections.Generic.List<int>, int> ListCountSelector;

			public static readonly DocumentLinearizer.ExportContext.LambdaCache Instance = new DocumentLinearizer.ExportContext.LambdaCache();
		}

		internal sealed class FilterState
		{
			public IntPair Document;

			public System.Func<System.Collections.Generic.KeyValuePair<int, RecordBase>, bool> Filter;
		}

		internal sealed class ProgressState
		{
			public int index;

			public DocumentLinearizer.ExportContext.CacheState state;
		}

		internal sealed class GraphState
		{
			public DocumentLinearizer.ExportContext owner;

			public System.Collections.Generic.HashSet<int> visitedNodes;

			public System.Collections.Generic.HashSet<int> pendingNodes;

			/// <summary>
			/// adjacency maps each int key to a list of ints. neighborSelector has the matching
			/// shape, from an int to a sequence of ints.
			/// </summary>
			public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> adjacency;

			public int count;

			public System.Collections.Generic.Dictionary<int, System.Collections.Generic.HashSet<int>> nodeSets;

			public System.Collections.Generic.Dictionary<int, int> distances;

			public int minIndex;

			public int maxIndex;

			public int step;

			public System.Collections.Generic.Dictionary<int, System.ValueTuple<int, int>> spans;

			public KeyedValueList baseDocument;

			/// <summary>
			/// offsets and totalOffset are long-typed, so values above int.MaxValue (2147483647)
			/// fit.
			/// </summary>
			public System.Collections.Generic.Dictionary<int, long> offsets;

			public long totalOffset;

			public System.Func<int, System.Collections.Generic.IEnumerable<int>> neighborSelector;
		}

		internal sealed class CacheState
		{
			/// <summary>
			/// byteChunks keeps a byte array per int key, and sizeSelector maps a key to a long
			/// size.
			/// </summary>
			public System.Collections.Generic.Dictionary<int, byte[]> byteChunks;

			public System.Collections.Generic.Dictionary<int, int> lookup;

			public System.Func<int, long> sizeSelector;

			public System.Func<System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.HashSet<int>>, int> setCountSelector;
		}

		private ChunkBuffer buffer;

		private KeyedValueList entries;

		private bool enabled;
	}

	internal enum SignatureStatus : int
	{
		None = 0,
		Signed = 1,
		Password = 2,
		Unreadable = 3
	}

	/// <summary>
	/// Parses the PDF bytes (an encrypted document opened with the password) and gives them back
	/// linearized, with the status None. Fails with Password when the password opens the document
	/// neither as user nor as owner, Signed when it carries a digital signature (rewriting would
	/// break it) and Unreadable when the bytes cannot be parsed; errors, when given, gets the
	/// failure.
	/// </summary>
	internal static bool ParseFromStream(byte[] input, string password, System.Collections.Generic.List<FontException> errors, out byte[] output, out SignatureStatus status)
	{
		output = null;
		try
		{
			XrefTableReader reader = new XrefTableReader(new System.IO.MemoryStream(input));
			reader.ReadDocument(password);
			object flags = reader.Get(reader.Get(reader.Get(reader.Trailer, "Root") as System.Collections.Generic.Dictionary<string, object>, "AcroForm") as System.Collections.Generic.Dictionary<string, object>, "SigFlags");
			if (flags is long && ((long)flags & 1L) != 0L)
			{
				status = SignatureStatus.Signed;
				return false;
			}
			output = Linearizer.Linearize(reader);
			status = SignatureStatus.None;
			return true;
		}
		catch (System.UnauthorizedAccessException ex)
		{
			errors?.Add(new FontException(ex.Message));
			status = SignatureStatus.Password;
		}
		catch (System.Exception ex)
		{
			errors?.Add(new FontException(ex.Message));
			status = SignatureStatus.Unreadable;
		}
		return false;
	}
}
