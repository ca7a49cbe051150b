/*
 * Assembly attributes. The build file names the test assembly in an InternalsVisibleTo item, but
 * it turns off the generated assembly info that would carry it, so the attribute is given here.
 */
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
