namespace SelectPdf.Universal
{
    /// <summary>
    /// The class represents the information that's in the head of the web page.
    /// </summary>
    public class WebPageInformation
    {
        #region Properties
        /// <summary>
        /// The title of the web page.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// The keywords of the web page.
        /// </summary>
        public string Keywords { get; set; }
        /// <summary>
        /// The description of the web page.
        /// </summary>
        public string Description { get; set; }
        #endregion
    }
}
