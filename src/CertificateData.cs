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
        this.Load(appearance.GetCertificateHandle());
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
                // parsed by CertificateParser.ReadCertificate into Chain in X509Chain order, which starts with
                // the certificate itself.
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.Build(x509Cert);
                this.Chain = new SerialNumber[chain.ChainElements.Count];
                for (int i = 0; i < chain.ChainElements.Count; i++)
                {
                    this.Chain[i] = x509CertificateParser.ReadCertificate(chain.ChainElements[i].Certificate.RawData);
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

    /// <summary>
    /// The rest of the stream, from its position to its end.
    /// </summary>
    private byte[] ReadAllBytes(Stream stream)
    {
        MemoryStream copy = new MemoryStream();
        stream.CopyTo(copy);
        return copy.ToArray();
    }

    /// <summary>
    /// Loads a password-protected key store (PKCS #12): the store goes into Policy, and the
    /// certificate that carries the private key gives the details.
    /// </summary>
    private void Load(byte[] data, char[] password)
    {
        this.Policy = new SymbolTable(new MemoryStream(data), password);
        this.Load(new X509Certificate2(data, new string(password), X509KeyStorageFlags.Exportable));
    }

    /// <summary>
    /// Loads a certificate file (a key store, DER or PEM) read from the stream; the text is its
    /// password.
    /// </summary>
    private void Load(Stream stream, string text)
    {
        this.Load(new X509Certificate2(this.ReadAllBytes(stream), text));
    }

    private void Load(System.IntPtr x509Handle)
    {
        this.Load(new X509Certificate2(x509Handle));
    }

    /// <summary>
    /// Takes the details of the certificate: issuer and subject (their first-key attribute),
    /// validity dates, version, serial number and native handle.
    /// </summary>
    private void Load(X509Certificate2 x509Cert)
    {
        this.certificate = x509Cert;
        this.handle = x509Cert.Handle;
        this.issuer = GetNameAttribute(x509Cert.IssuerName.Name, StringLookup.Get(-1029301771));
        this.subject = GetNameAttribute(x509Cert.SubjectName.Name, StringLookup.Get(-1029301771));
        this.notBefore = x509Cert.NotBefore;
        this.notAfter = x509Cert.NotAfter;
        this.version = x509Cert.Version;
        this.serialNumber = x509Cert.GetSerialNumber();
    }

    /// <summary>
    /// The value of one attribute of a distinguished name ("CN=a, O=\"b, c\""), or an empty
    /// string when the name has none. Each name is split once, at the commas outside quotes, and
    /// its attributes are kept in attributes.
    /// </summary>
    private string GetNameAttribute(string name, string attribute)
    {
        System.Collections.Generic.Dictionary<string, string> values;
        if (!this.attributes.TryGetValue(name, out values))
        {
            values = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            ParseState state = ParseState.InitialSeparator;
            System.Text.StringBuilder part = new System.Text.StringBuilder();
            foreach (char c in name + ",")
            {
                if (c == '"')
                {
                    state = state == ParseState.InitialSeparator ? ParseState.QuoteSpearator : ParseState.InitialSeparator;
                }
                else if (c == ',' && state == ParseState.InitialSeparator)
                {
                    string text = part.ToString();
                    part.Clear();
                    int equals = text.IndexOf('=');
                    if (equals > 0 && !values.ContainsKey(text.Substring(0, equals).Trim()))
                    {
                        values[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
                    }
                }
                else
                {
                    part.Append(c);
                }
            }
            this.attributes[name] = values;
        }
        string value;
        return values.TryGetValue(attribute, out value) ? value : string.Empty;
    }

    /// <summary>
    /// Releases the chain and the certificates of its elements.
    /// </summary>
    private static void DisposeChain(X509Chain chain)
    {
        foreach (X509ChainElement element in chain.ChainElements)
        {
            element.Certificate.Dispose();
        }
        chain.Dispose();
    }
}
