/// <summary>
/// Wraps a PdfDestination as a ParentNode: a null destination is rejected with
/// PdfDocumentException, otherwise it is kept and a czc built from its state is passed to SetNode.
/// </summary>
internal sealed class DestinationWrapper : ParentNode
{
  private SelectPdf.Universal.PdfDestination destination;

  public DestinationWrapper(SelectPdf.Universal.PdfDestination destination)
  {
    if (destination == null)
      throw new SelectPdf.Universal.PdfDocumentException(StringLookup.sfz(-1029293328));
    this.destination = destination;
    SetNode(new czc(destination.GetState()));
  }
}
