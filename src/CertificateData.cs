/*
 * Holds the details of a signing certificate and loads them from a stream plus text, a
 * SignatureAppearance, a native handle or an X509Certificate2. The stream constructors first load
 * from the stream's bytes with the text as a char array. On any exception they clear HasErrors,
 * rewind, and load again through the stream-and-string overload. The X509Certificate2 path copies
 * issuer, subject, validity dates, version and serial number directly, and can also build the
 * chain.
 */
#pragma warning disable CS1591

using System.IO;
using System.Security.Cryptography.X509Certificates;

internal sealed partial class CertificateData
{
    private dmd store;
    private int version;
    private byte[] serialNumber;
    private string issuer;
    private string subject;
    private System.IntPtr handle;
    private uint flags;
    private System.DateTime notAfter;
    private System.DateTime notBefore;
    private X509Certificate2 certificate;
    internal SymbolTable Policy;
    internal bool HasErrors;
    internal bool IsCertificateBased;
    internal SerialNumber[] Chain;
    public CertificateData(System.IO.Stream stream, string text)
    {
        this.attributes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
        // A null stream throws NullReferenceException, whereas a null text throws
        // ArgumentNullException.
        if (stream == null)
        {
            throw new System.NullReferenceException(StringLookup.Get(-1029534865));
        }
        if (text == null)
        {
            throw new System.ArgumentNullException(StringLookup.Get(-1029535076));
        }
        // Rewinds before reading, so the stream must support seeking; a non-seekable stream throws
        // here.
        stream.Position = 0L;
        try
        {
            CertificateData certificateData = this;
            byte[] vArray = this.ReadAllBytes(stream);
            char[] charArray = text.ToCharArray();
            certificateData.Load(vArray, charArray);
        }
        catch (System.Exception)
        {
            CertificateData certificateData2 = this;
            certificateData2.HasErrors = false;
            // The fallback reads from the start again, because the first attempt may already have
            // consumed the stream.
            stream.Position = 0L;
            this.Load(stream, text);
        }
    }
    private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> attributes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
    internal CertificateData(SignatureAppearance appearance)
    {
        this.Load(appearance.anot());
    }
    public CertificateData(System.IO.Stream stream, string text, bwx options)
    {
        this.attributes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
        if (stream == null)
        {
            throw new System.NullReferenceException(StringLookup.Get(-1029535095));
        }
        if (text == null)
        {
            throw new System.ArgumentNullException(StringLookup.Get(-1029535049));
        }
        // Loads exactly as the two-argument stream constructor does.
        stream.Position = 0L;
        try
        {
            CertificateData certificateData = this;
            byte[] vArray = this.ReadAllBytes(stream);
            char[] charArray = text.ToCharArray();
            certificateData.Load(vArray, charArray);
        }
        catch (System.Exception)
        {
            CertificateData certificateData2 = this;
            certificateData2.HasErrors = false;
            stream.Position = 0L;
            this.Load(stream, text);
        }
    }
    internal CertificateData(System.IntPtr x509Handle)
    {
        // A zero handle is rejected before any loading starts.
        if (x509Handle == System.IntPtr.Zero)
        {
            throw new System.ArgumentNullException(StringLookup.Get(-1029535072));
        }
        this.Load(x509Handle);
    }
    internal CertificateData(X509Certificate2 x509Cert, bool populateKeyCertificateChain)
    {
        this.IsCertificateBased = true;
        this.certificate = x509Cert;
        // The issuer is looked up under one attribute key, and under a second key only if the
        // first yields an empty string. The subject uses only the first key.
        this.issuer = GetNameAttribute(x509Cert.IssuerName.Name, StringLookup.Get(-1029301771));
        if (this.issuer == string.Empty)
        {
            this.issuer = GetNameAttribute(x509Cert.IssuerName.Name, StringLookup.Get(-1029535059));
        }
        this.subject = GetNameAttribute(x509Cert.SubjectName.Name, StringLookup.Get(-1029301771));
        this.notBefore = x509Cert.NotBefore;
        this.notAfter = x509Cert.NotAfter;
        this.version = x509Cert.Version;
        this.serialNumber = x509Cert.GetSerialNumber();
        // When populateKeyCertificateChain is false, Chain stays null.
        if (populateKeyCertificateChain)
        {
            CertificateParser x509CertificateParser = new CertificateParser();
            X509Chain chain = new X509Chain();
            try
            {
                // Revocation is not checked while the chain is built. Each element's raw data is
                // parsed by CertificateParser.ofv into Chain in X509Chain order, which starts with
                // the certificate itself.
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.Build(x509Cert);
                this.Chain = new SerialNumber[chain.ChainElements.Count];
                for (int i = 0; i < chain.ChainElements.Count; i++)
                {
                    this.Chain[i] = x509CertificateParser.ofv(chain.ChainElements[i].Certificate.RawData);
                }
            }
            finally
            {
                // The chain is disposed in finally, so this also happens when parsing an element
                // throws.
                DisposeChain(chain);
            }
        }
    }
    private enum ParseState
    {
        InitialSeparator = 0, QuoteSpearator = 1,
    }
}
