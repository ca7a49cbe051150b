/*
 * TextMetricsVisitor: moved unchanged out of PdfProcessor.cs; it names TextMetrics2, a second copy of
 * ResourceRegistry (left out), so it takes the ResourceRegistry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

internal abstract class TextMetricsVisitor
{
    public abstract void Apply(ResourceRegistry metrics);
}
