/*
 * LiftingFilter: the two one-dimensional analysis wavelet filters of JPEG 2000 Part 1, computed by
 * lifting with whole-sample symmetric extension at both ends: the reversible 5/3 filter on int
 * samples and the irreversible 9/7 filter on float samples. DrawGlyphs splits a signal whose first
 * sample lies at an even position (it starts with a low-pass sample), DrawRun one whose first
 * sample lies at an odd position. The other members report the filter's kind, its supports and its
 * synthesis waveforms; Synthesize undoes the lifting (the inverse transform of the decoder).
 */
using System;

/// <summary>
/// A JPEG 2000 analysis wavelet filter (5/3 reversible or 9/7 irreversible).
/// </summary>
internal sealed class LiftingFilter : DrawingSurface
{
	/// <summary>Filter kinds: the irreversible 9/7 filter is 0, the reversible 5/3 filter 1.</summary>
	internal const int Irreversible97 = 0, Reversible53 = 1;

	private const double Alpha = -1.586134342059924, Beta = -0.052980118572961, Gamma = 0.882911075530934, Delta = 0.443506852043971, K = 1.230174104914001;

	private readonly bool reversible;

	internal LiftingFilter(bool reversible)
	{
		this.reversible = reversible;
	}

	/// <summary>The kind of sample block the filter works on: 3 int (5/3), 4 float (9/7).</summary>
	public override int Size()
	{
		return reversible ? 3 : 4;
	}

	/// <summary>Analysis low-pass support before the centre.</summary>
	public override int Ascent()
	{
		return reversible ? 2 : 4;
	}

	/// <summary>Analysis low-pass support after the centre.</summary>
	public override int Descent()
	{
		return reversible ? 2 : 4;
	}

	/// <summary>Analysis high-pass support before the centre.</summary>
	public override int LineGap()
	{
		return reversible ? 1 : 3;
	}

	/// <summary>Analysis high-pass support after the centre.</summary>
	public override int Flags()
	{
		return reversible ? 1 : 3;
	}

	/// <summary>Synthesis low-pass support before the centre.</summary>
	public override int Variant()
	{
		return reversible ? 1 : 3;
	}

	/// <summary>Synthesis low-pass support after the centre.</summary>
	public override int StyleCode()
	{
		return reversible ? 1 : 3;
	}

	/// <summary>Synthesis high-pass support before the centre.</summary>
	public override int Weight()
	{
		return reversible ? 2 : 4;
	}

	/// <summary>Synthesis high-pass support after the centre.</summary>
	public override int Tracking()
	{
		return reversible ? 2 : 4;
	}

	/// <summary>How the filter is computed: 0 integer lifting, 1 floating-point lifting.</summary>
	public override int Baseline()
	{
		return reversible ? 0 : 1;
	}

	public override int GetFilterKind()
	{
		return reversible ? Reversible53 : Irreversible97;
	}

	/// <summary>The low-pass synthesis waveform.</summary>
	public override float[] GetMatrix()
	{
		return reversible ? new float[] { 0.5f, 1f, 0.5f } : new float[] { -0.091271763114f, -0.057543526229f, 0.591271763114f, 1.115087052457f, 0.591271763114f, -0.057543526229f, -0.091271763114f };
	}

	/// <summary>The high-pass synthesis waveform.</summary>
	public override float[] GetPositions()
	{
		return reversible ? new float[] { -0.125f, -0.25f, 0.75f, -0.25f, -0.125f } : new float[] { 0.026748757411f, 0.016864118443f, -0.078223266529f, -0.266864118443f, 0.602949018236f, -0.266864118443f, -0.078223266529f, 0.016864118443f, 0.026748757411f };
	}

	/// <summary>
	/// Whether a part of a signal with this much overlap at its tail and head, and this length,
	/// transforms as the whole signal would.
	/// </summary>
	public override bool TryMeasure(int tailOverlap, int headOverlap, int length)
	{
		int head = length % 2 == 0 ? LineGap() : Ascent();
		return tailOverlap >= Ascent() && headOverlap >= head;
	}

	/// <summary>
	/// Splits the signal (first sample at an even position) into its low-pass and high-pass parts.
	/// </summary>
	public override void DrawGlyphs(object data, int start, int count, int style, object glyphs, int x, int y, object context, int width, int height)
	{
		Analyze(0, data, start, count, style, glyphs, x, y, context, width, height);
	}

	/// <summary>
	/// Splits the signal (first sample at an odd position) into its low-pass and high-pass parts.
	/// </summary>
	public override void DrawRun(object data, int start, int count, int style, object glyphs, int x, int y, object context, int width, int height)
	{
		Analyze(1, data, start, count, style, glyphs, x, y, context, width, height);
	}

	/// <summary>
	/// Lifting over a copy of the signal (sample k is high-pass when k + parity is odd), then the
	/// low-pass samples go in order to the low output and the high-pass samples to the high output.
	/// </summary>
	private void Analyze(int parity, object data, int offset, int length, int step, object low, int lowOffset, int lowStep, object high, int highOffset, int highStep)
	{
		double[] y = new double[length];
		for (int k = 0; k < length; k++)
		{
			y[k] = reversible ? ((int[])data)[offset + k * step] : ((float[])data)[offset + k * step];
		}
		if (length == 1)
		{
			// A single sample at an odd position is a high-pass sample of twice its value.
			y[0] = parity == 1 ? 2 * y[0] : y[0];
		}
		else if (reversible)
		{
			Lift(y, parity, 1, (d, l, r) => d - Math.Floor((l + r) / 2));
			Lift(y, parity, 0, (s, l, r) => s + Math.Floor((l + r + 2) / 4));
		}
		else
		{
			Lift(y, parity, 1, (d, l, r) => d + Alpha * (l + r));
			Lift(y, parity, 0, (s, l, r) => s + Beta * (l + r));
			Lift(y, parity, 1, (d, l, r) => d + Gamma * (l + r));
			Lift(y, parity, 0, (s, l, r) => s + Delta * (l + r));
			for (int k = 0; k < length; k++)
			{
				y[k] = (k + parity) % 2 == 1 ? y[k] * K : y[k] / K;
			}
		}
		int lows = 0, highs = 0;
		for (int k = 0; k < length; k++)
		{
			bool isHigh = (k + parity) % 2 == 1;
			object target = isHigh ? high : low;
			int index = isHigh ? highOffset + highs++ * highStep : lowOffset + lows++ * lowStep;
			if (reversible)
			{
				((int[])target)[index] = (int)y[k];
			}
			else
			{
				((float[])target)[index] = (float)y[k];
			}
		}
	}

	/// <summary>
	/// One lifting step: every sample of the given class (1 high-pass, 0 low-pass) is updated from
	/// its two neighbours, mirrored at the ends of the signal.
	/// </summary>
	private static void Lift(double[] y, int parity, int cls, Func<double, double, double, double> step)
	{
		int n = y.Length;
		for (int k = 0; k < n; k++)
		{
			if ((k + parity) % 2 == cls)
			{
				int left = k == 0 ? 1 : k - 1;
				int right = k == n - 1 ? n - 2 : k + 1;
				y[k] = step(y[k], y[left], y[right]);
			}
		}
	}

	/// <summary>
	/// The inverse of Analyze, in place: y holds the low-pass and high-pass samples interleaved
	/// (sample k is high-pass when k + parity is odd) and gets the signal back, the lifting steps
	/// undone in reverse order (exactly, on integer samples, for the 5/3 filter).
	/// </summary>
	internal void Synthesize(double[] y, int parity)
	{
		if (y.Length == 1)
		{
			y[0] = parity == 1 ? (reversible ? Math.Floor(y[0] / 2) : y[0] / 2) : y[0];
		}
		else if (reversible)
		{
			Lift(y, parity, 0, (s, l, r) => s - Math.Floor((l + r + 2) / 4));
			Lift(y, parity, 1, (d, l, r) => d + Math.Floor((l + r) / 2));
		}
		else
		{
			for (int k = 0; k < y.Length; k++)
			{
				y[k] = (k + parity) % 2 == 1 ? y[k] / K : y[k] * K;
			}
			Lift(y, parity, 0, (s, l, r) => s - Delta * (l + r));
			Lift(y, parity, 1, (d, l, r) => d - Gamma * (l + r));
			Lift(y, parity, 0, (s, l, r) => s - Beta * (l + r));
			Lift(y, parity, 1, (d, l, r) => d - Alpha * (l + r));
		}
	}
}
