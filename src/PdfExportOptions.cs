/*
 * Immutable option set whose constructor replaces missing arguments with defaults. Null items,
 * rules, error factory, message map and backend are all replaced, while textProvider stays null
 * when omitted. The default error factory is created once and cached in a static field of
 * DefaultFactories, so all option sets built without a factory share it.
 */
using System;
using System.Collections.Generic;

internal sealed partial class PdfExportOptions
{
    private readonly Dictionary<ErrorCode, string> errorMessages;

    private readonly Func<string> textProvider;

    private readonly int level;

    private readonly string destinationClass;

    private readonly string tocClass;

    private readonly BackendKind backend;

    private readonly bool enabled;

    private readonly string primaryText;

    private readonly string secondaryText;

    private readonly string[] items;

    private readonly int firstLimit;

    private readonly int secondLimit;

    private readonly Func<string, Exception> errorFactory;

    private readonly FormatRule firstRule;

    private readonly FormatRule secondRule;

    private readonly FormatRule thirdRule;

    private readonly FormatRule fourthRule;

    [Serializable]
    private sealed partial class DefaultFactories
    {
        public static Func<string, Exception> ErrorFactory;

        public static readonly PdfExportOptions.DefaultFactories Instance = new PdfExportOptions.DefaultFactories();

        /// <summary>
        /// The default error factory: an error with the given message.
        /// </summary>
        internal Exception zoo(string message)
        {
            return new InvalidOperationException(message);
        }
    }

    /// <summary>
    /// The producer text of documents made with these options.
    /// </summary>
    internal string GetProducer()
    {
        return primaryText;
    }

    internal PdfExportOptions(string primaryText, string secondaryText, string[] items, int firstLimit, int secondLimit, Func<string, Exception> errorFactory, FormatRule firstRule = null, FormatRule secondRule = null, FormatRule thirdRule = null, FormatRule fourthRule = null, Func<string> textProvider = null, Dictionary<ErrorCode, string> errorMessages = null, int level = 0, string css = "spdfdest", BackendKind backend = null, bool enabled = false, string tocClass = "product-toc")
    {
        this.tocClass = tocClass;
        this.enabled = enabled;
        this.level = level;
        this.destinationClass = css;
        this.backend = backend ?? BackendKind.Default;
        this.primaryText = primaryText;
        this.secondaryText = secondaryText;
        // A null array becomes an empty one, so the items field is never null.
        this.items = items ?? new string[0];
        this.firstLimit = firstLimit;
        this.secondLimit = secondLimit;
        // Uses the given factory first, then the cached static delegate; only when both are null
        // does it create a delegate to the shared instance's zoo and store it for later
        // constructions.
        this.errorFactory = errorFactory ?? PdfExportOptions.DefaultFactories.ErrorFactory ?? (PdfExportOptions.DefaultFactories.ErrorFactory = new Func<string, Exception>(PdfExportOptions.DefaultFactories.Instance.zoo));
        // Each missing rule gets its own new FormatRule built from two nulls, so two option sets
        // never share a default rule.
        this.firstRule = firstRule ?? new FormatRule(null, null);
        this.secondRule = secondRule ?? new FormatRule(null, null);
        this.thirdRule = thirdRule ?? new FormatRule(null, null);
        this.fourthRule = fourthRule ?? new FormatRule(null, null);
        this.textProvider = textProvider;
        // A null map becomes a new empty dictionary owned by this instance, while a map that is
        // passed in is kept by reference.
        this.errorMessages = errorMessages ?? new Dictionary<ErrorCode, string>();
    }

    /// <summary>
    /// The error for the message, made by the error factory.
    /// </summary>
    internal Exception Handle(string message)
    {
        return errorFactory(message);
    }

    /// <summary>
    /// The error for the message with <paramref name="inner"/> as its inner exception, when the
    /// factory's exception type takes one; the factory's error otherwise.
    /// </summary>
    internal Exception Handle(string message, Exception inner)
    {
        Exception error = errorFactory(message);
        try
        {
            return (Exception)Activator.CreateInstance(error.GetType(), message, inner);
        }
        catch (MissingMethodException)
        {
            return error;
        }
    }

    /// <summary>
    /// Whether the exception is one of these errors (of the type the factory makes), which
    /// callers let through unwrapped.
    /// </summary>
    internal bool Handle(Exception error)
    {
        return error != null && error.GetType() == errorFactory(string.Empty).GetType();
    }

    /// <summary>
    /// The CSS class that marks destinations in the converted HTML.
    /// </summary>
    internal string GetDestinationClass()
    {
        return destinationClass;
    }
    /// <summary>
    /// The error handler of these options (the options themselves), as GetErrorHandler.
    /// </summary>
    internal PdfExportOptions GetErrorHandler()
    {
        return this;
    }

    /// <summary>
    /// The message of an error kind: the message these options map the kind to, formatted with
    /// the arguments; without one, the kind followed by the arguments.
    /// </summary>
    internal string CreateError(ErrorCode code, object[] args)
    {
        string message;
        if (errorMessages.TryGetValue(code, out message) && message != null)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, message, args);
        }
        return code + ": " + string.Join(", ", args);
    }
}
