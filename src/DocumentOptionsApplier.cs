/*
 * Applies a converter's document options to the document it produced: the document
 * information, the security settings and the viewer preferences, property by property.
 */
using SelectPdf.Universal;

/// <summary>
/// Three Apply overloads, chosen by the type of options passed. Each reads one group from the
/// converter options and writes it to the matching object that the document exposes.
/// </summary>
internal static class DocumentOptionsApplier
{
	internal static void Apply(PdfDocument document, HtmlToPdfDocumentInformation information)
	{
		// Takes the document's information object once and assigns each of the seven values to it
		// unconditionally, so a target property receives the source value even when that value is
		// null.
		PdfDocumentInformation target = document.DocumentInformation;
		target.Title = information.Title;
		target.Author = information.Author;
		target.Subject = information.Subject;
		target.Keywords = information.Keywords;
		target.Producer = information.Producer;
		target.CreationDate = information.CreationDate;
		target.Language = information.Language;
	}

	internal static void Apply(PdfDocument document, PdfSecurityOptions security)
	{
		// All twelve security values are copied as they stand, passwords included; nothing here
		// checks that the key size suits the algorithm.
		PdfDocumentSecurity target = document.Security;
		target.EncryptMetadata = security.EncryptMetadata;
		target.UserPassword = security.UserPassword;
		target.OwnerPassword = security.OwnerPassword;
		target.CanPrint = security.CanPrint;
		target.CanCopyContent = security.CanCopyContent;
		target.CanEditContent = security.CanEditContent;
		target.CanEditAnnotations = security.CanEditAnnotations;
		target.CanFillFormFields = security.CanFillFormFields;
		target.CanAssembleDocument = security.CanAssembleDocument;
		target.CanAccessibilityCopyContent = security.CanAccessibilityCopyContent;
		target.KeySize = security.KeySize;
		target.Algorithm = security.Algorithm;
	}

	internal static void Apply(PdfDocument document, HtmlToPdfViewerPreferences preferences)
	{
		// Nine preferences are copied the same way, with no check against or merge with what the
		// document already held.
		PdfViewerPreferences target = document.ViewerPreferences;
		target.HideToolbar = preferences.HideToolbar;
		target.HideMenuBar = preferences.HideMenuBar;
		target.HideWindowUI = preferences.HideWindowUI;
		target.FitWindow = preferences.FitWindow;
		target.CenterWindow = preferences.CenterWindow;
		target.DisplayDocTitle = preferences.DisplayDocTitle;
		target.PageMode = preferences.PageMode;
		target.PageLayout = preferences.PageLayout;
		target.NonFullScreenPageMode = preferences.NonFullScreenPageMode;
	}
}
