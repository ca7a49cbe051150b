/*
 * Key that wraps a SerialNumber. Its hash code is the serial number's, so a null serial makes
 * GetHashCode throw.
 */
#pragma warning disable CS1591

using System.Runtime.CompilerServices;

internal sealed class CertificateKey
{
    private SerialNumber serialNumber;
    internal CertificateKey(SerialNumber serial)
    {
        this.serialNumber = serial;
    }
    public override int GetHashCode()
    {
        CertificateKey key = this;
        return key.serialNumber.GetHashCode();
    }
}
