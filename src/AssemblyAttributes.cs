/*
 * Assembly attributes. The build file turns off the generated assembly info, so the test
 * assembly's access to internal types is given here.
 */
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
