/*
 * PageFitMode: the enum PageFitMode (BottomLeftCornerOfPage, BottomRightCornerOfPage, CenteredOnPage, CropPage, FitToPage, FitToPageAndMaintainAspectRatio, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The members are numbered in alphabetical order of their names, so the numbers carry no geometric
/// meaning; BottomLeftCornerOfPage is the default.
/// </summary>
internal enum PageFitMode : int
{
    BottomLeftCornerOfPage = 0,
    BottomRightCornerOfPage = 1,
    CenteredOnPage = 2,
    CropPage = 3,
    FitToPage = 4,
    FitToPageAndMaintainAspectRatio = 5,
    TopLeftCornerOfPage = 6,
    TopRightCornerOfPage = 7,
}
