/*
 * dxh: the base of StatusReport, which holds the three values aeyv, aeyu and aeyw that
 * StatusReport.ToString writes first. Only their ToString is called; they are kept as counts like
 * StatusReport's own fields.
 */
internal abstract class dxh
{
	public int aeyv;

	public int aeyu;

	public int aeyw;
}
