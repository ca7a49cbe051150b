/*
 * Holds the state for working through a content byte array. The constructor hands the bytes to an
 * ContentLexer lexer, takes a StringBuilder from that lexer and starts an empty Document. Lists collect
 * tokens, raw bytes and words, alongside flags for string, escape and completion state. A static
 * table of operator names is shared by all instances.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class TextDecoder
{
    private List<string> tokens = new List<string>();
    
    private List<byte> bytes = new List<byte>();
    
    /// <summary>
    /// Marks whether input is currently inside a string, as distinct from the public escape and
    /// completion flags.
    /// </summary>
    private bool inString;
    
    internal bool IsEscaped;
    
    internal bool IsComplete;
    
    internal List<string> Words = new List<string>();
    
    private ContentLexer lexer;
    
    private StringBuilder builder;
    
    private Document document;
    
    /// <summary>
    /// The builder is taken from the lexer, so the lexer must be created over content before it.
    /// </summary>
    public TextDecoder(byte[] content)
    {
        lexer = new ContentLexer(content);
        builder = lexer.GetBuilder();
        document = new Document();
    }

    /// <summary>
    /// The 79 names are resolved through bvj.sfz once, when the type is first initialised, and are
    /// shared by all instances. Their positions are fixed by the order of this initializer.
    /// </summary>
    private static string[] operatorNames = new string[]
    {
        bvj.sfz(-1029422565),
        bvj.sfz(-1029431746),
        bvj.sfz(-1029673757),
        bvj.sfz(-1029673750),
        bvj.sfz(-1029328167),
        bvj.sfz(-1029361919),
        bvj.sfz(-1029328189),
        bvj.sfz(-1029328149),
        bvj.sfz(-1029673963),
        bvj.sfz(-1029420925),
        bvj.sfz(-1029332254),
        bvj.sfz(-1029361883),
        bvj.sfz(-1029361862),
        bvj.sfz(-1029407727),
        bvj.sfz(-1029673956),
        bvj.sfz(-1029673977),
        bvj.sfz(-1029361826),
        bvj.sfz(-1029305970),
        bvj.sfz(-1029321783),
        bvj.sfz(-1029328179),
        bvj.sfz(-1029328366),
        bvj.sfz(-1029673970),
        bvj.sfz(-1029400844),
        bvj.sfz(-1029438104),
        bvj.sfz(-1029353702),
        bvj.sfz(-1029438450),
        bvj.sfz(-1029398569),
        bvj.sfz(-1029361847),
        bvj.sfz(-1029400488),
        bvj.sfz(-1029403316),
        bvj.sfz(-1029328528),
        bvj.sfz(-1029394281),
        bvj.sfz(-1029435800),
        bvj.sfz(-1029435931),
        bvj.sfz(-1029390516),
        bvj.sfz(-1029396979),
        bvj.sfz(-1029394573),
        bvj.sfz(-1029436914),
        bvj.sfz(-1029305977),
        bvj.sfz(-1029385052),
        bvj.sfz(-1029376645),
        bvj.sfz(-1029426333),
        bvj.sfz(-1029332445),
        bvj.sfz(-1029361869),
        bvj.sfz(-1029361912),
        bvj.sfz(-1029305956),
        bvj.sfz(-1029380482),
        bvj.sfz(-1029426928),
        bvj.sfz(-1029361833),
        bvj.sfz(-1029361876),
        bvj.sfz(-1029361798),
        bvj.sfz(-1029361808),
        bvj.sfz(-1029328651),
        bvj.sfz(-1029328680),
        bvj.sfz(-1029673927),
        bvj.sfz(-1029302530),
        bvj.sfz(-1029332474),
        bvj.sfz(-1029332431),
        bvj.sfz(-1029328713),
        bvj.sfz(-1029328268),
        bvj.sfz(-1029328257),
        bvj.sfz(-1029332460),
        bvj.sfz(-1029332243),
        bvj.sfz(-1029292298),
        bvj.sfz(-1029332449),
        bvj.sfz(-1029302551),
        bvj.sfz(-1029302768),
        bvj.sfz(-1029359908),
        bvj.sfz(-1029360823),
        bvj.sfz(-1029429709),
        bvj.sfz(-1029316084),
        bvj.sfz(-1029673952),
        bvj.sfz(-1029358348),
        bvj.sfz(-1029332424),
        bvj.sfz(-1029328694),
        bvj.sfz(-1029328701),
        bvj.sfz(-1029328282),
        bvj.sfz(-1029362572),
        bvj.sfz(-1029328644),
    };
}
