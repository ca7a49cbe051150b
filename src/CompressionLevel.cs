/*
 * Three compression levels numbered 0 to 2, from no compression to best.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

internal enum CompressionLevel : int
{
    NoCompression = 0,
    Normal = 1,
    Best = 2,
}
