/*
 * DocumentPermission: the enum DocumentPermission (ForbidChanges, AllowFormFill, AllowComments).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// No member is 0, so default(DocumentPermission) has no name and Enum.IsDefined reports false for
/// it.
/// </summary>
internal enum DocumentPermission : int
{
    ForbidChanges = 1,
    AllowFormFill = 2,
    AllowComments = 3,
}
