/// <summary>
/// Holds a fixed table of twenty rows with four cells each. A cell is a string looked up through
/// StringLookup.sfz, an empty string, or null, and readers must keep empty and null apart. Every
/// row but the last has a looked-up first cell. The second cell is null in rows 10 and 14 to 20,
/// and the fourth cell is null in rows 4 to 7. Several looked-up values recur in the second, third
/// and fourth columns across rows. The table is built again for each instance.
/// </summary>
internal sealed class FormatTable
{
   private string[][] formats = new string[][]
   {
      new string[] {StringLookup.sfz(-1029370747), StringLookup.sfz(-1029674933), string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {StringLookup.sfz(-1029359908), StringLookup.sfz(-1029674933), string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {StringLookup.sfz(-1029327281), StringLookup.sfz(-1029674933), string.Empty, StringLookup.sfz(-1029304917)},
      new string[] {StringLookup.sfz(-1029580654), string.Empty, StringLookup.sfz(-1029606824), null},
      new string[] {StringLookup.sfz(-1029668242), string.Empty, StringLookup.sfz(-1029434832), null},
      new string[] {StringLookup.sfz(-1029403316), string.Empty, string.Empty, null},
      new string[] {StringLookup.sfz(-1029383563), string.Empty, StringLookup.sfz(-1029434832), null},
      new string[] {StringLookup.sfz(-1029668336), string.Empty, StringLookup.sfz(-1029434832), StringLookup.sfz(-1029580642)},
      new string[] {StringLookup.sfz(-1029668323), string.Empty, StringLookup.sfz(-1029434832), StringLookup.sfz(-1029580642)},
      new string[] {StringLookup.sfz(-1029668126), null, StringLookup.sfz(-1029580663), StringLookup.sfz(-1029304917)},
      new string[] {StringLookup.sfz(-1029668344), string.Empty, string.Empty, StringLookup.sfz(-1029580642)},
      new string[] {StringLookup.sfz(-1029668295), string.Empty, string.Empty, StringLookup.sfz(-1029580642)},
      new string[] {StringLookup.sfz(-1029605830), string.Empty, string.Empty, StringLookup.sfz(-1029580642)},
      new string[] {StringLookup.sfz(-1029668107), null, string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {StringLookup.sfz(-1029580620), null, string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {StringLookup.sfz(-1029580503), null, string.Empty, StringLookup.sfz(-1029304917)},
      new string[] {StringLookup.sfz(-1029580637), null, string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {StringLookup.sfz(-1029580625), null, string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {StringLookup.sfz(-1029580578), null, string.Empty, StringLookup.sfz(-1029304927)},
      new string[] {string.Empty, null, string.Empty, StringLookup.sfz(-1029304927)}
   };
}
