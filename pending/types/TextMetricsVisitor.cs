using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

internal abstract class TextMetricsVisitor
{
    public abstract void Apply(TextMetrics2 metrics);
}
