/// <summary>
/// Annotation with two PageView collections, each built on first access and cached in the inherited
/// normalAppearance and downAppearance fields.
/// </summary>
internal sealed class ReviewAnnotations : Annotation
{
    /// <summary>
    /// Gets the collection of reviews for this annotation.
    /// </summary>
    public PageView ReviewHistory
    {
        get
        {
            // true marks the review-history view; Comments passes false and caches its view in
            // downAppearance.
            if (normalAppearance == null)
                normalAppearance = new PageView(this, true);
            return normalAppearance;
        }
    }

    /// <summary>
    /// Gets the collection of comments for this annotation.
    /// </summary>
    public PageView Comments
    {
        get
        {
            if (downAppearance == null)
                downAppearance = new PageView(this, false);
            return downAppearance;
        }
    }
}
