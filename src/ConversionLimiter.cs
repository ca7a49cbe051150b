/*
 * The options' MaximumConcurrentConversions and HtmlToPdf reach the conversion gate as
 * ConversionLimiter; it is the same static state as CacheState, which ApiClient uses.
 */
global using ConversionLimiter = CacheState;
