using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

/// <summary>
/// Holds the outcome of checking one signature field. It keeps an overall ValidationState,
/// independent boolean findings, the certificates and chain involved, timestamp data, a signer list
/// and collected ValidationException errors. Only isChecked and page are internal; the class has no
/// constructor or initializers, so every field starts at its type's default.
/// </summary>
internal sealed class FieldValue
{
    /// <summary>
    /// Starts as Unknown, the zero member, until code assigns another state.
    /// </summary>
    private ValidationState state;
    /// <summary>
    /// The signed, covered, modified, trusted, timestamped and revoked flags are independent of one
    /// another and all start false.
    /// </summary>
    private bool isSigned;
    private bool isCovered;
    private bool isModified;
    private bool isTrusted;
    private bool isTimestamped;
    private bool isRevoked;
    private SignatureState signatureState;
    private SignatureHandler handler;
    private CertificateChain chain;
    private string reason;
    private VerificationOptions options;
    private X509Certificate2Collection certificates;
    private TimestampInfo timestamp;
    /// <summary>
    /// Starts null, so code that records an error must create the list first.
    /// </summary>
    private List<ValidationException> errors;
    private string message;
    internal bool isChecked;
    internal PageReference page;
    private FieldValueOptions settings;
    private List<SignerInfo> signers;
    private SignatureAppearance appearance;
}
