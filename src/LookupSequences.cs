/*
 * Shrinks the images of a loaded PDF document in place, and also re-encodes standalone image bytes
 * and page images, using SkiaSharp to decode, resample and encode JPEG or PNG. CompressImages
 * measures how large each image stream is drawn on its pages, keeps the largest size for each
 * stream, and hands that size to TryDownsampleImage. TryDownsampleImage resizes the pixels, and a
 * mask of the same size, when they exceed the wanted resolution. CompressDocument instead walks
 * every page's resources, nested ones included, and lets TryCompressImage store grey RGB images as
 * one channel and pure black-and-white ones at one bit per pixel. Both paths read raw pixels
 * through GetImageBytes, and both skip any image whose colour space, bit depth, decode array or
 * flags they do not handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using SkiaSharp;

internal static partial class LookupSequences
{
    /// <summary>
    /// Returns how many image streams were downsampled. A null document or a resolution of zero or
    /// less does nothing and returns 0.
    /// </summary>
    public static int CompressImages(LoadedPdfDocument document, int resolution, Func<int, double> pageScale, int jpegQuality)
    {
        if (document == null || resolution <= 0) return 0;
        // Keyed by the image stream itself, so an image drawn several times on one or many pages
        // is measured once and resampled once.
        Dictionary<PdfStreamObject, double[]> displaySizes = new Dictionary<PdfStreamObject, double[]>();
        for (int page = 0; page < document.GetPages().GetCount(); page++)
        {
            PropertyBag pageNode = document.GetPages()[page].GetRoot();
            PropertyBag resources = GetRootNode(pageNode);
            if (pageNode == null || resources == null) continue;
            double scale = pageScale != null ? pageScale(page) : 1d;
            // A missing callback or a non-positive page scale falls back to 1, so sizes stay as
            // the matrices give them.
            if (scale <= 0d) scale = 1d;
            foreach (ContentAnalyzer.ImageOccurrence match in ContentAnalyzer.FindMatches(pageNode, resources))
            {
                // The drawn width is the length of the transformed unit x vector, sqrt(a² + b²),
                // which stays correct under rotation: a = 0 and b = 200, a quarter turn, still
                // gives 200.
                double width = Math.Sqrt(match.MatrixA * match.MatrixA + match.MatrixB * match.MatrixB) * scale;
                double height = Math.Sqrt(match.MatrixC * match.MatrixC + match.MatrixD * match.MatrixD) * scale;
                double[] size;
                if (!displaySizes.TryGetValue(match.Resource, out size)) displaySizes[match.Resource] = size = new double[2];
                // Each axis keeps its own largest drawn size, so the image keeps enough pixels for
                // its biggest use. Sizes of 100x50 and 80x120 end as 100x120.
                size[0] = Math.Max(size[0], width);
                size[1] = Math.Max(size[1], height);
            }
        }
        int count = 0;
        foreach (KeyValuePair<PdfStreamObject, double[]> entry in displaySizes)
        {
            // A failing image is reported and skipped, so one bad stream does not stop the rest.
            try
            {
                if (TryDownsampleImage(entry.Key, entry.Value[0], entry.Value[1], resolution, jpegQuality)) count++;
            }
            catch (Exception ex)
            {
                ErrorReporter.ReportError(StringLookup.sfz(-1029317744) + ex.Message);
            }
        }
        return count;
    }

    /// <summary>
    /// Returns how many image streams were rewritten to fewer channels or bits. The shared sets let
    /// a resources dictionary reached from several pages be walked once, and let each image be
    /// collected once.
    /// </summary>
    public static int CompressDocument(LoadedPdfDocument document)
    {
        if (document == null) return 0;
        List<PdfStreamObject> images = new List<PdfStreamObject>();
        HashSet<PdfStreamObject> seenImages = new HashSet<PdfStreamObject>();
        HashSet<PropertyBag> visited = new HashSet<PropertyBag>();
        // GetRootNode supplies the page's own or inherited resources. A page with none passes
        // null, which CollectImages ignores.
        for (int page = 0; page < document.GetPages().GetCount(); page++)
            CollectImages(GetRootNode(document.GetPages()[page].GetRoot()), images, seenImages, visited, 0);
        int count = 0;
        foreach (PdfStreamObject image in images)
        {
            try
            {
                if (TryCompressImage(image)) count++;
            }
            catch (Exception ex)
            {
                ErrorReporter.ReportError(StringLookup.sfz(-1029317700) + ex.Message);
            }
        }
        return count;
    }

    /// <summary>
    /// Gathers the image streams reachable from a resources dictionary, in the order they are first
    /// seen. It also recurses into the resources of XObjects with one other subtype, of the entries
    /// under a further sub-dictionary, of the group reached through each graphics state's soft
    /// mask, and of patterns of one type.
    /// </summary>
    private static void CollectImages(PropertyBag resources, List<PdfStreamObject> images, HashSet<PdfStreamObject> seenImages, HashSet<PropertyBag> visited, int depth)
    {
        // Both the depth limit of 32 and the visited set end the walk. The set also breaks cycles
        // where a nested resources dictionary points back to one already seen.
        if (resources == null || depth > 32 || !visited.Add(resources)) return;
        PropertyBag xobjects = ResolveReference(resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
        if (xobjects != null)
        {
            // Keys are copied into a list first, so the loop does not iterate the live key
            // collection.
            foreach (NormalizedString key in new List<NormalizedString>(xobjects.GetKeys()))
            {
                PdfStreamObject xobject = ResolveReference(xobjects[key]) as PdfStreamObject;
                if (xobject == null) continue;
                NormalizedString subtype = ResolveReference(xobject.Get(StringLookup.sfz(-1029433788))) as NormalizedString;
                if (subtype is null) continue;
                if (subtype.GetName() == StringLookup.sfz(-1029332414))
                {
                    // seenImages keeps each stream once even when several dictionaries list it,
                    // while images keeps the order in which they were found.
                    if (seenImages.Add(xobject)) images.Add(xobject);
                    continue;
                }
                if (subtype.GetName() == StringLookup.sfz(-1029361699))
                    CollectImages(ResolveReference(xobject.Get(StringLookup.sfz(-1029361722))) as PropertyBag, images, seenImages, visited, depth + 1);
            }
        }
        foreach (NodeValue child in EnumerateChildren(ResolveReference(resources.Get(StringLookup.sfz(-1029361674))) as PropertyBag))
        {
            PropertyBag node = ResolveReference(child) as PropertyBag;
            if (node != null)
                CollectImages(ResolveReference(node.Get(StringLookup.sfz(-1029361722))) as PropertyBag, images, seenImages, visited, depth + 1);
        }
        foreach (NodeValue child in EnumerateChildren(ResolveReference(resources.Get(StringLookup.sfz(-1029361988))) as PropertyBag))
        {
            PropertyBag state = ResolveReference(child) as PropertyBag;
            // Any link in this chain may be missing or of another type. A null at any step skips
            // that entry without error.
            PropertyBag softMask = state != null ? ResolveReference(state.Get(StringLookup.sfz(-1029317532))) as PropertyBag : null;
            PropertyBag group = softMask != null ? ResolveReference(softMask.Get(StringLookup.sfz(-1029438450))) as PropertyBag : null;
            if (group != null)
                CollectImages(ResolveReference(group.Get(StringLookup.sfz(-1029361722))) as PropertyBag, images, seenImages, visited, depth + 1);
        }
        foreach (NodeValue child in EnumerateChildren(ResolveReference(resources.Get(StringLookup.sfz(-1029361692))) as PropertyBag))
        {
            PropertyBag pattern = ResolveReference(child) as PropertyBag;
            NormalizedString type = pattern != null ? ResolveReference(pattern.Get(StringLookup.sfz(-1029433788))) as NormalizedString : null;
            if (!(type is null) && type.GetName() == StringLookup.sfz(-1029433366))
                CollectImages(ResolveReference(pattern.Get(StringLookup.sfz(-1029361722))) as PropertyBag, images, seenImages, visited, depth + 1);
        }
    }

    /// <summary>
    /// Rewrites an image whose pixels are all grey. Three equal channels become one grey channel,
    /// and if every value is 0 or 255 the data is packed at 1 bit per pixel. A single-channel image
    /// is changed only when it is pure black and white, since otherwise nothing would shrink. The
    /// image must have 8 bits per component and 1 or 3 components. The flag at sfz(-1029317866)
    /// must not be true, the decode array must be the default, and there must be no entry at
    /// sfz(-1029317835).
    /// </summary>
    private static bool TryCompressImage(PdfStreamObject image)
    {
        int width = GetIntValue(image.Get(StringLookup.sfz(-1029317690)));
        int height = GetIntValue(image.Get(StringLookup.sfz(-1029317646)));
        int components = GetColorSpaceComponents(image);
        if (components != 1 && components != 3) return false;
        if (width <= 0 || height <= 0 || GetIntValue(image.Get(StringLookup.sfz(-1029317663))) != 8
            || IsTrueValue(image.Get(StringLookup.sfz(-1029317866)))
            || !IsValidDecodeArray(ResolveReference(image.Get(StringLookup.sfz(-1029317882))) as ValueList, ResolveReference(image.Get(StringLookup.sfz(-1029317882))) != null, components)
            || ResolveReference(image.Get(StringLookup.sfz(-1029317835))) != null)
            return false;
        // IsGrayscaleData streams through the stored data first, so a colour image is usually
        // rejected before GetImageBytes builds the full buffer. Its true only means "not ruled
        // out", and the loop below checks again.
        if (!IsGrayscaleData(image, components)) return false;
        byte[] pixels = GetImageBytes(image, width, height, components);
        if (pixels == null) return false;
        bool blackAndWhite = true;
        int count = width * height;
        byte[] gray = new byte[count];
        // offset steps by the component count, so for RGB it points at each pixel's first byte. A
        // single pixel such as (10, 10, 11) aborts the whole rewrite.
        for (int i = 0, offset = 0; i < count; i++, offset += components)
        {
            byte value = pixels[offset];
            if (components == 3 && (value != pixels[offset + 1] || value != pixels[offset + 2])) return false;
            gray[i] = value;
            if (blackAndWhite && value != 0 && value != 255) blackAndWhite = false;
        }
        if (components == 1 && !blackAndWhite) return false;
        byte[] data = gray;
        int bitsPerComponent = 8;
        if (blackAndWhite)
        {
            // Each row is padded to whole bytes: width 10 needs (10 + 7) / 8 = 2 bytes per row,
            // and the six unused bits stay 0.
            int rowBytes = (width + 7) / 8;
            data = new byte[rowBytes * height];
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    // Bits are filled most significant first. Column 0 maps to 128, and column 9
                    // maps to 128 >> 1 = 64 in the row's second byte. Any non-zero grey, which
                    // here can only be 255, becomes a set bit.
                    if (gray[row * width + column] != 0)
                        data[row * rowBytes + (column >> 3)] |= (byte)(128 >> (column & 7));
                }
            }
            bitsPerComponent = 1;
        }
        // The new bytes are stored decoded, so the entries read elsewhere as decode parameters,
        // decode array and filter are removed, along with the entry at sfz(-1029361921).
        image.Remove(StringLookup.sfz(-1029361971));
        image.Remove(StringLookup.sfz(-1029317882));
        image.Remove(StringLookup.sfz(-1029361954));
        image.Remove(StringLookup.sfz(-1029361921));
        ((PropertyBag)image)[StringLookup.sfz(-1029362175)] = new NormalizedString(StringLookup.sfz(-1029365652));
        ((PropertyBag)image)[StringLookup.sfz(-1029317663)] = new NumericValue(bitsPerComponent);
        // The colour space written just above is a name that GetColorSpaceComponents counts as one
        // component, matching the single channel in data.
        image.SetData(data);
        image.SetDecoded(true);
        return true;
    }

    /// <summary>
    /// Accepts a missing decode array, or one of exactly 2 * components numbers alternating 0 and 1
    /// (for RGB: 0 1 0 1 0 1), which maps samples unchanged. present is passed separately, so a
    /// value of the wrong type counts as present and fails.
    /// </summary>
    private static bool IsValidDecodeArray(ValueList decode, bool present, int components)
    {
        if (!present) return true;
        if (decode == null || decode.Count() != 2 * components) return false;
        for (int i = 0; i < decode.Count(); i++)
        {
            NumericValue value = ResolveReference(decode[i]) as NumericValue;
            // i % 2 gives the expected value at each index. The tolerance of 1e-06 allows for the
            // conversion to float.
            if (value == null || Math.Abs(value.ToSingle() - i % 2) > 1e-06) return false;
        }
        return true;
    }

    /// <summary>
    /// A cheap pre-check that inflates the stream chunk by chunk and stops at the first pixel that
    /// rules the image out. For one component that is any value other than 0 or 255; for three
    /// components it is any triple with unequal bytes. It returns true whenever it cannot check: a
    /// predictor above 1, no raw bytes, filters other than none or one specific filter, a preset
    /// dictionary, or any exception.
    /// </summary>
    private static bool IsGrayscaleData(PdfStreamObject image, int components)
    {
        try
        {
            List<string> filters = GetFilterNames(image);
            PropertyBag decodeParms = ResolveReference(image.Get(StringLookup.sfz(-1029361971))) as PropertyBag;
            // With a predictor, each row starts with a filter-type byte and the values are
            // differences, so the bytes cannot be compared directly.
            if (decodeParms != null && GetIntValue(decodeParms.Get(StringLookup.sfz(-1029317826))) > 1) return true;
            byte[] raw = image.GetRawBytes();
            if (raw == null) return true;
            Stream input;
            if (filters.Count == 0)
            {
                input = new MemoryStream(raw, false);
            }
            else if (filters.Count == 1 && filters[0] == StringLookup.sfz(-1029317842))
            {
                // The single filter is read as a zlib stream. The two header bytes are skipped for
                // DeflateStream, and bit 32 of the second byte, the preset-dictionary flag, means
                // the stream cannot be inflated here.
                if (raw.Length < 3 || (raw[1] & 32) != 0) return true;
                input = new DeflateStream(new MemoryStream(raw, 2, raw.Length - 2), CompressionMode.Decompress);
            }
            else
            {
                return true;
            }
            using (input)
            {
                byte[] buffer = new byte[65535];
                int carry = 0;
                int read;
                // Reads land after any carried bytes, so carry + read is the number of bytes the
                // buffer now holds.
                while ((read = input.Read(buffer, carry, buffer.Length - carry)) > 0)
                {
                    int available = carry + read;
                    // The buffer size of 65535 is a multiple of 3, but a read can end anywhere.
                    // With 100 bytes available, 99 are checked and 1 is carried to the front for
                    // the next read.
                    int usable = components == 3 ? available / 3 * 3 : available;
                    if (components == 1)
                    {
                        for (int i = 0; i < usable; i++)
                        {
                            if (buffer[i] != 0 && buffer[i] != 255) return false;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < usable; i += 3)
                        {
                            if (buffer[i] != buffer[i + 1] || buffer[i + 1] != buffer[i + 2]) return false;
                        }
                    }
                    carry = available - usable;
                    for (int i = 0; i < carry; i++) buffer[i] = buffer[usable + i];
                }
            }
            return true;
        }
        catch (Exception)
        {
            return true;
        }
    }

    /// <summary>
    /// Lists one entry per drawn occurrence, not per stream. Each entry holds the pixel sizes of
    /// the image and of the stream under sfz(-1029317532), which are 0 when that entry is not a
    /// stream. It also holds the drawn sizes from the matrix, without any page scale. Missing sizes
    /// read as 0 through GetIntValue.
    /// </summary>
    internal static List<ImageUsage> GetImageUsages(LoadedPdfDocument document)
    {
        List<ImageUsage> usages = new List<ImageUsage>();
        for (int page = 0; page < document.GetPages().GetCount(); page++)
        {
            PropertyBag pageNode = document.GetPages()[page].GetRoot();
            foreach (ContentAnalyzer.ImageOccurrence match in ContentAnalyzer.FindMatches(pageNode, GetRootNode(pageNode)))
            {
                PdfStreamObject mask = ResolveReference(match.Resource.Get(StringLookup.sfz(-1029317532))) as PdfStreamObject;
                usages.Add(new ImageUsage
                {
                    ImageWidth = GetIntValue(match.Resource.Get(StringLookup.sfz(-1029317690))), ImageHeight = GetIntValue(match.Resource.Get(StringLookup.sfz(-1029317646))),
                    MaskWidth = mask != null ? GetIntValue(mask.Get(StringLookup.sfz(-1029317690))) : 0, MaskHeight = mask != null ? GetIntValue(mask.Get(StringLookup.sfz(-1029317646))) : 0,
                    DisplayWidth = Math.Sqrt(match.MatrixA * match.MatrixA + match.MatrixB * match.MatrixB),
                    DisplayHeight = Math.Sqrt(match.MatrixC * match.MatrixC + match.MatrixD * match.MatrixD)
                });
            }
        }
        return usages;
    }

    /// <summary>
    /// Resizes an image stream, and a mask stream of the same pixel size, so it holds about
    /// resolution pixels per inch at its drawn size. This happens only when that needs less than
    /// 0.9 of the current pixel count. Nothing is written until both outputs are ready, so every
    /// false return leaves the streams unchanged.
    /// </summary>
    private static bool TryDownsampleImage(PdfStreamObject image, double displayWidth, double displayHeight, int resolution, int jpegQuality)
    {
        if (displayWidth <= 0d || displayHeight <= 0d) return false;
        int width = GetIntValue(image.Get(StringLookup.sfz(-1029317690)));
        int height = GetIntValue(image.Get(StringLookup.sfz(-1029317646)));
        if (width <= 0 || height <= 0) return false;
        // Drawn sizes are in points, 72 per inch. An image of 3000x2000 drawn at 144x96 points at
        // 150 dpi needs 300x200, so both ratios are 0.1. The larger ratio is used so that neither
        // axis drops below what it needs, and the aspect ratio is kept.
        double scale = Math.Max(displayWidth / 72d * resolution / width, displayHeight / 72d * resolution / height);
        // Images that need 90% or more of their pixels are left unchanged. This also means an
        // image is never enlarged.
        if (scale >= 0.9) return false;
        // Ceiling rounds up, and at least 1 pixel is kept: 3000 * 0.1 gives 300, and 7 * 0.05
        // gives 1.
        int newWidth = Math.Max(1, (int)Math.Ceiling(width * scale));
        int newHeight = Math.Max(1, (int)Math.Ceiling(height * scale));
        int components = GetColorSpaceComponents(image);
        if (components != 1 && components != 3) return false;
        if (GetIntValue(image.Get(StringLookup.sfz(-1029317663))) != 8
            || IsTrueValue(image.Get(StringLookup.sfz(-1029317866)))
            || !IsValidDecodeArray(ResolveReference(image.Get(StringLookup.sfz(-1029317882))) as ValueList, ResolveReference(image.Get(StringLookup.sfz(-1029317882))) != null, components)
            || ResolveReference(image.Get(StringLookup.sfz(-1029317835))) != null)
            return false;
        List<string> filters = GetFilterNames(image);
        // Exactly three encodings are accepted: one filter treated as JPEG and decoded by Skia, no
        // filter, or one other specific filter that GetImageBytes can decode. A chain of filters
        // is rejected.
        bool isJpeg = filters.Count == 1 && filters[0] == StringLookup.sfz(-1029317824);
        if (!isJpeg && filters.Count > 1) return false;
        if (!isJpeg && filters.Count == 1 && filters[0] != StringLookup.sfz(-1029317842)) return false;
        PdfStreamObject mask = ResolveReference(image.Get(StringLookup.sfz(-1029317532))) as PdfStreamObject;
        byte[] maskPixels = null;
        if (mask != null)
        {
            // A mask of another size cannot be resampled to match. It is left out of the work and
            // kept as it is, while the image itself still shrinks.
            if (GetIntValue(mask.Get(StringLookup.sfz(-1029317690))) != width || GetIntValue(mask.Get(StringLookup.sfz(-1029317646))) != height)
            {
                mask = null;
            }
            else
            {
                // A same-sized mask that is not 8-bit with a default decode array stops the whole
                // resize, since image and mask would otherwise end at different sizes.
                if (GetIntValue(mask.Get(StringLookup.sfz(-1029317663))) != 8
                    || !IsValidDecodeArray(ResolveReference(mask.Get(StringLookup.sfz(-1029317882))) as ValueList, ResolveReference(mask.Get(StringLookup.sfz(-1029317882))) != null, 1))
                    return false;
                maskPixels = GetImageBytes(mask, width, height, 1);
                if (maskPixels == null) return false;
            }
        }
        byte[] output;
        if (isJpeg)
        {
            using (SKBitmap decoded = SKBitmap.Decode(image.GetRawBytes()))
            {
                // The decoded size must match the dictionary's width and height, or the mask and
                // the new size would not line up.
                if (decoded == null || decoded.Width != width || decoded.Height != height) return false;
                // Converting to Gray8 or Rgba8888 gives the JPEG written back the channel count
                // that the colour space expects.
                using (SKBitmap converted = ConvertBitmapColor(decoded, components == 1))
                using (SKBitmap resized = ResizeBitmap(converted, newWidth, newHeight))
                using (SKData encoded = resized.Encode(SKEncodedImageFormat.Jpeg, jpegQuality))
                {
                    if (encoded == null) return false;
                    output = encoded.ToArray();
                }
            }
        }
        else
        {
            // Non-JPEG data is resampled as raw pixels and written back decoded, so no filter is
            // chosen here.
            byte[] pixels = GetImageBytes(image, width, height, components);
            if (pixels == null) return false;
            using (SKBitmap source = CreateBitmapFromPixels(pixels, width, height, components))
            using (SKBitmap resized = ResizeBitmap(source, newWidth, newHeight))
                output = ExtractPixelBytes(resized, components);
        }
        byte[] maskOutput = null;
        if (mask != null)
        {
            using (SKBitmap maskSource = CreateBitmapFromPixels(maskPixels, width, height, 1))
            using (SKBitmap maskResized = ResizeBitmap(maskSource, newWidth, newHeight))
                maskOutput = ExtractPixelBytes(maskResized, 1);
        }
        // Image and mask get the same new width and height, so the mask still covers the image
        // pixel for pixel.
        WriteImageData(image, output, newWidth, newHeight, isJpeg);
        if (mask != null) WriteImageData(mask, maskOutput, newWidth, newHeight, false);
        return true;
    }

    /// <summary>
    /// Replaces a stream's data and dimensions after resampling, and drops entries that describe
    /// the old encoding. JPEG output keeps the encoded bytes under the JPEG filter name and is
    /// marked not decoded. Raw output has its filter removed and is marked decoded.
    /// </summary>
    private static void WriteImageData(PdfStreamObject image, byte[] data, int width, int height, bool isJpeg)
    {
        image.Remove(StringLookup.sfz(-1029361971));
        image.Remove(StringLookup.sfz(-1029317882));
        image.Remove(StringLookup.sfz(-1029361921));
        ((PropertyBag)image)[StringLookup.sfz(-1029317690)] = new NumericValue(width);
        ((PropertyBag)image)[StringLookup.sfz(-1029317646)] = new NumericValue(height);
        if (isJpeg)
        {
            ((PropertyBag)image)[StringLookup.sfz(-1029361954)] = new NormalizedString(StringLookup.sfz(-1029317824));
            image.SetData(data);
            image.SetDecoded(false);
            return;
        }
        image.Remove(StringLookup.sfz(-1029361954));
        image.SetData(data);
        image.SetDecoded(true);
    }

    /// <summary>
    /// Downsamples encoded image bytes by the same rule as TryDownsampleImage, measured on the
    /// decoded size. It returns the given array unchanged on bad arguments, undecodable data, a
    /// ratio of 0.9 or more, or a failed encode.
    /// </summary>
    internal static byte[] ReencodeImageBytes(byte[] data, double displayWidth, double displayHeight, int resolution, int jpegQuality)
    {
        if (data == null || resolution <= 0 || displayWidth <= 0d || displayHeight <= 0d) return data;
        // The bytes 255 and 216 open every JPEG file. Such input is re-encoded as JPEG at
        // jpegQuality, and anything else is re-encoded as PNG with 100 passed as quality.
        bool isJpeg = data.Length > 2 && data[0] == 255 && data[1] == 216;
        using (SKBitmap decoded = SKBitmap.Decode(data))
        {
            if (decoded == null) return data;
            double scale = Math.Max(displayWidth / 72d * resolution / decoded.Width, displayHeight / 72d * resolution / decoded.Height);
            if (scale >= 0.9) return data;
            int newWidth = Math.Max(1, (int)Math.Ceiling(decoded.Width * scale));
            int newHeight = Math.Max(1, (int)Math.Ceiling(decoded.Height * scale));
            using (SKBitmap resized = ResizeBitmap(decoded, newWidth, newHeight))
            using (SKData encoded = resized.Encode(isJpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png, isJpeg ? jpegQuality : 100))
                return encoded != null ? encoded.ToArray() : data;
        }
    }

    /// <summary>
    /// Returns a new bitmap of exactly width x height that the caller must dispose. The source is
    /// copied first and is never changed or disposed. It halves with linear filtering while both
    /// halves still reach the target, then does one Mitchell cubic step. For example, 4000x3000 to
    /// 500x375 halves three times and needs no final step, while 1000x800 to 300x240 halves once to
    /// 500x400 and then resamples.
    /// </summary>
    private static SkiaSharp.SKBitmap ResizeBitmap(SkiaSharp.SKBitmap source, int width, int height)
    {
        SkiaSharp.SKBitmap current = source.Copy();
        // Both axes must stay at or above the target, so halving stops as soon as either one would
        // fall below it.
        while (current.Width / 2 >= width && current.Height / 2 >= height)
        {
            SkiaSharp.SKImageInfo halfInfo = new SkiaSharp.SKImageInfo(current.Width / 2, current.Height / 2, current.ColorType, current.AlphaType);
            SkiaSharp.SKBitmap half = current.Resize(halfInfo, new SkiaSharp.SKSamplingOptions(SkiaSharp.SKFilterMode.Linear, SkiaSharp.SKMipmapMode.None));
            current.Dispose();
            current = half;
        }
        // When halving lands exactly on the target, current is returned as is; it is already a
        // fresh bitmap.
        if (current.Width == width && current.Height == height) return current;
        SkiaSharp.SKImageInfo targetInfo = new SkiaSharp.SKImageInfo(width, height, current.ColorType, current.AlphaType);
        SkiaSharp.SKBitmap result = current.Resize(targetInfo, new SkiaSharp.SKSamplingOptions(SkiaSharp.SKCubicResampler.Mitchell));
        current.Dispose();
        return result;
    }

    /// <summary>
    /// Returns a new opaque Gray8 or Rgba8888 bitmap of the same size, which the caller disposes.
    /// When CopyTo cannot convert, the source is drawn onto the new bitmap instead.
    /// </summary>
    private static SkiaSharp.SKBitmap ConvertBitmapColor(SkiaSharp.SKBitmap source, bool grayscale)
    {
        SkiaSharp.SKColorType targetColorType = grayscale ? SkiaSharp.SKColorType.Gray8 : SkiaSharp.SKColorType.Rgba8888;
        SkiaSharp.SKBitmap gm = new SkiaSharp.SKBitmap(new SkiaSharp.SKImageInfo(source.Width, source.Height, targetColorType, SkiaSharp.SKAlphaType.Opaque));
        if (!source.CopyTo(gm, targetColorType))
        {
            SkiaSharp.SKCanvas canvas = new SkiaSharp.SKCanvas(gm);
            canvas.DrawBitmap(source, 0, 0, null);
            canvas.Dispose();
        }
        return gm;
    }

    /// <summary>
    /// Puts tightly packed 8-bit pixels into a new opaque bitmap that the caller disposes. One
    /// component goes straight into Gray8. Three components are widened to RGBA with alpha 255,
    /// since Rgba8888 stores four bytes per pixel.
    /// </summary>
    internal static SkiaSharp.SKBitmap CreateBitmapFromPixels(byte[] pixels, int width, int height, int components)
    {
        if (components == 1)
        {
            SkiaSharp.SKBitmap bm = new SkiaSharp.SKBitmap(new SkiaSharp.SKImageInfo(width, height, SkiaSharp.SKColorType.Gray8, SkiaSharp.SKAlphaType.Opaque));
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bm.GetPixels(), width * height);
            return bm;
        }

        byte[] src = new byte[width * height * 4];
        for (int pp = 0, sp = 0; pp < width * height; pp++) { src[sp++] = pixels[pp * 3]; src[sp++] = pixels[pp * 3 + 1]; src[sp++] = pixels[pp * 3 + 2]; src[sp++] = 255; }
        SkiaSharp.SKBitmap bm2 = new SkiaSharp.SKBitmap(new SkiaSharp.SKImageInfo(width, height, SkiaSharp.SKColorType.Rgba8888, SkiaSharp.SKAlphaType.Opaque));
        System.Runtime.InteropServices.Marshal.Copy(src, 0, bm2.GetPixels(), src.Length);
        return bm2;
    }

    /// <summary>
    /// Reads a bitmap back into tightly packed bytes, the reverse of CreateBitmapFromPixels. It
    /// copies row by row using RowBytes, so any row padding is skipped. For three components, the
    /// fourth byte of each RGBA pixel is dropped.
    /// </summary>
    private static byte[] ExtractPixelBytes(SkiaSharp.SKBitmap bitmap, int components)
    {
        int column, row;
        int width = bitmap.Width;
        int height = bitmap.Height;
        if (components == 1)
        {
            byte[] index = new byte[width * height];
            for (row = 0; row < height; row++) Marshal.Copy(bitmap.GetPixels() + row * bitmap.RowBytes, index, row * width, width);
            return index;
        }

        byte[] scanline = new byte[bitmap.RowBytes];
        byte[] last_precedent = new byte[width * height * 3];
        for (int rowy = 0, last_precedentPos = 0; rowy < height; rowy++)
        {
            Marshal.Copy(bitmap.GetPixels() + rowy * bitmap.RowBytes, scanline, 0, scanline.Length);
            for (column = 0; column < width; column++)
            {
                last_precedent[last_precedentPos++] = scanline[column * 4];
                last_precedent[last_precedentPos++] = scanline[column * 4 + 1];
                last_precedent[last_precedentPos++] = scanline[column * 4 + 2];
            }
        }
        return last_precedent;
    }

    /// <summary>
    /// Returns raw 8-bit samples of at least width * height * components bytes. It returns null
    /// when the filters cannot be handled or too few bytes remain. With no filter the raw bytes are
    /// used; with the one supported filter, the stream's decoded bytes are used.
    /// </summary>
    private static byte[] GetImageBytes(PdfStreamObject image, int width, int height, int components)
    {
        List<string> filters = GetFilterNames(image);
        if (filters.Count > 1 || filters.Count == 1 && filters[0] != StringLookup.sfz(-1029317842)) return null;
        byte[] data = filters.Count == 0 ? image.GetRawBytes() : image.GetDecodedBytes();
        if (data == null) return null;
        // A length other than the exact pixel count, such as 100x50 RGB not giving 15000 bytes, is
        // taken as a sign of predictor bytes. Data that is still longer afterwards is accepted,
        // since only the leading bytes are read.
        if (data.Length != (long)width * height * components) data = UndoPredictors(image, data, width, components);
        if (data == null || data.Length < (long)width * height * components) return null;
        return data;
    }

    /// <summary>
    /// Reverses PNG row predictors (predictor 10 and up) named in the decode parameters. A
    /// predictor of 1, or none, returns the data as is, and 2 to 9 return null. A colour count,
    /// column count or bit depth in the parameters that disagrees with the image also gives null.
    /// </summary>
    private static byte[] UndoPredictors(PdfStreamObject image, byte[] data, int width, int components)
    {
        PropertyBag parms = ResolveReference(image.Get(StringLookup.sfz(-1029361971))) as PropertyBag;
        int predictor = parms != null ? GetIntValue(parms.Get(StringLookup.sfz(-1029317826))) : 1;
        if (predictor <= 1) return data;
        if (predictor < 10) return null;
        // Missing entries take the defaults of 1, 1 and 8 used here.
        int colors = parms.ContainsKey(StringLookup.sfz(-1029317776)) ? GetIntValue(parms.Get(StringLookup.sfz(-1029317776))) : 1;
        int columns = parms.ContainsKey(StringLookup.sfz(-1029317761)) ? GetIntValue(parms.Get(StringLookup.sfz(-1029317761))) : 1;
        int bitsPerComponent = parms.ContainsKey(StringLookup.sfz(-1029317663)) ? GetIntValue(parms.Get(StringLookup.sfz(-1029317663))) : 8;
        if (bitsPerComponent != 8 || colors != components || columns != width) return null;
        int rowLength = columns * colors;
        // Each row is stored as one filter-type byte plus rowLength bytes. A trailing partial row
        // is dropped: 10 bytes with a rowLength of 4 give 2 rows.
        int rows = data.Length / (rowLength + 1);
        byte[] result = new byte[rows * rowLength];
        byte[] previous = new byte[rowLength];
        byte[] current = new byte[rowLength];
        for (int row = 0; row < rows; row++)
        {
            int offset = row * (rowLength + 1);
            int filter = data[offset];
            for (int i = 0; i < rowLength; i++)
            {
                int raw = data[offset + 1 + i];
                // left and upLeft look colors bytes back, at the same component of the previous
                // pixel, and are 0 for the first pixel. previous starts zeroed, so up is 0 on the
                // first row.
                int left = i < colors ? 0 : current[i - colors];
                int up = previous[i];
                int upLeft = i < colors ? 0 : previous[i - colors];
                int value;
                switch (filter)
                {
                    case 0:
                        value = raw;
                        break;
                    case 1:
                        value = raw + left;
                        break;
                    case 2:
                        value = raw + up;
                        break;
                    case 3:
                        // The average filter uses the floor of half the sum.
                        value = raw + ((left + up) >> 1);
                        break;
                    case 4:
                        value = raw + PaethPredictor(left, up, upLeft);
                        break;
                    default:
                        return null;
                }
                // The byte cast wraps the sum modulo 256, as the PNG filters require.
                current[i] = (byte)value;
            }
            Buffer.BlockCopy(current, 0, result, row * rowLength, rowLength);
            // Swapping the two buffers reuses them. current is fully overwritten on the next row,
            // so stale bytes are never read.
            byte[] swap = previous;
            previous = current;
            current = swap;
        }
        return result;
    }

    /// <summary>
    /// Picks whichever of left, up and upLeft is closest to left + up - upLeft, preferring left and
    /// then up on ties. With 10, 20 and 15, the estimate is 15 and upLeft wins at distance 0.
    /// </summary>
    private static int PaethPredictor(int left, int up, int upLeft)
    {
        int estimate = left + up - upLeft;
        int distanceLeft = Math.Abs(estimate - left);
        int distanceUp = Math.Abs(estimate - up);
        int distanceUpLeft = Math.Abs(estimate - upLeft);
        if (distanceLeft > distanceUp || distanceLeft > distanceUpLeft)
        {
            if (distanceUp > distanceUpLeft) return upLeft;
            return up;
        }
        return left;
    }

    /// <summary>
    /// Returns 1 or 3 for colour spaces whose samples can be handled here, and 0 for anything else,
    /// which makes callers skip the image. A plain name counts only when it is one of four names.
    /// An array needs at least two entries and a family of one of three names. The last of those
    /// families takes its count from the stream at index 1, kept only if it is 1 or 3.
    /// </summary>
    private static int GetColorSpaceComponents(PdfStreamObject image)
    {
        NodeValue colorSpace = ResolveReference(image.Get(StringLookup.sfz(-1029362175)));
        NormalizedString name = colorSpace as NormalizedString;
        if (!(name is null))
        {
            if (name.GetName() == StringLookup.sfz(-1029365652) || name.GetName() == StringLookup.sfz(-1029362143)) return 1;
            if (name.GetName() == StringLookup.sfz(-1029361761) || name.GetName() == StringLookup.sfz(-1029362129)) return 3;
            return 0;
        }
        ValueList array = colorSpace as ValueList;
        if (array == null || array.Count() < 2) return 0;
        NormalizedString family = ResolveReference(array[0]) as NormalizedString;
        if (family is null) return 0;
        if (family.GetName() == StringLookup.sfz(-1029362143)) return 1;
        if (family.GetName() == StringLookup.sfz(-1029362129)) return 3;
        if (family.GetName() == StringLookup.sfz(-1029362128))
        {
            PdfStreamObject profile = ResolveReference(array[1]) as PdfStreamObject;
            int count = profile == null ? 0 : GetIntValue(profile.Get(StringLookup.sfz(-1029436983)));
            return count == 1 || count == 3 ? count : 0;
        }
        return 0;
    }

    /// <summary>
    /// Lists the stream's filter names in order: none, one from a single name, or one per array
    /// item. A non-name item becomes an empty string, so it matches no filter but still counts
    /// toward the total.
    /// </summary>
    private static List<string> GetFilterNames(PdfStreamObject image)
    {
        List<string> names = new List<string>();
        NodeValue filter = ResolveReference(image.Get(StringLookup.sfz(-1029361954)));
        if (filter is NormalizedString) names.Add(((NormalizedString)filter).GetName());
        else if (filter is ValueList) foreach (object item in (ValueList)filter) { NormalizedString name = ResolveReference((NodeValue)item) as NormalizedString; names.Add(!(name is null) ? name.GetName() : string.Empty); }
        return names;
    }

    /// <summary>
    /// Finds the resources dictionary in force for a page node. It looks at the node first, then
    /// follows the link read with sfz(-1029362053) for up to 64 levels, so inherited resources are
    /// found and a cyclic chain still ends. Returns null if none is found.
    /// </summary>
    private static PropertyBag GetRootNode(PropertyBag node)
    {
        for (int depth = 0; node != null && depth < 64; depth++)
        {
            PropertyBag resources = ResolveReference(node.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
            if (resources != null) return resources;
            node = ResolveReference(node.Get(StringLookup.sfz(-1029362053))) as PropertyBag;
        }
        return null;
    }

    /// <summary>
    /// Only a resolved BlobValue holding true counts; missing or other values read as false.
    /// </summary>
    private static bool IsTrueValue(NodeValue value)
    {
        BlobValue flag = ResolveReference(value) as BlobValue;
        return flag != null && flag.GetValue();
    }

    /// <summary>
    /// Non-numeric or missing values read as 0, which every size check here treats as invalid.
    /// </summary>
    private static int GetIntValue(NodeValue value)
    {
        NumericValue number = ResolveReference(value) as NumericValue;
        return number != null ? number.ToInt32() : 0;
    }

    /// <summary>
    /// Every lookup goes through this method, so indirect references are followed before type
    /// tests.
    /// </summary>
    private static NodeValue ResolveReference(NodeValue value)
    {
        return PdfReader.Resolve(value);
    }

    /// <summary>
    /// An engine page image (RGB pixels and their alpha) as the document's image settings want it:
    /// resized as TryDownsampleImage does when it holds more pixels than <paramref name="resolution"/>
    /// dpi at the size it is drawn (<paramref name="displayWidth"/> x <paramref name="displayHeight"/>
    /// points; 0 keeps the size), and its colour JPEG-encoded at <paramref name="jpegQuality"/> into
    /// <paramref name="jpeg"/> when that is above 0 (else null). The given image is left as it is.
    /// </summary>
    internal static PageContent.PageImage CompressPageImage(PageContent.PageImage image, double displayWidth, double displayHeight, int resolution, int jpegQuality, out byte[] jpeg)
    {
        // The copy starts out sharing the input's arrays. Only resized fields get new arrays, so
        // the input is never written.
        PageContent.PageImage result = new PageContent.PageImage { Width = image.Width, Height = image.Height, Rgb = image.Rgb, Alpha = image.Alpha };
        double scale = Math.Max(displayWidth / 72d * resolution / image.Width, displayHeight / 72d * resolution / image.Height);
        // scale is computed before the guards, but it is used only when all inputs are positive.
        if (resolution > 0 && displayWidth > 0d && displayHeight > 0d && scale < 0.9)
        {
            result.Width = Math.Max(1, (int)Math.Ceiling(image.Width * scale));
            result.Height = Math.Max(1, (int)Math.Ceiling(image.Height * scale));
            using (SKBitmap source = CreateBitmapFromPixels(image.Rgb, image.Width, image.Height, 3))
            using (SKBitmap resized = ResizeBitmap(source, result.Width, result.Height))
                result.Rgb = ExtractPixelBytes(resized, 3);
            if (image.Alpha != null)
            {
                using (SKBitmap source = CreateBitmapFromPixels(image.Alpha, image.Width, image.Height, 1))
                using (SKBitmap resized = ResizeBitmap(source, result.Width, result.Height))
                    result.Alpha = ExtractPixelBytes(resized, 1);
            }
        }
        jpeg = null;
        // The JPEG is made from the possibly resized RGB only; alpha is not part of it.
        if (jpegQuality > 0)
        {
            using (SKBitmap bitmap = CreateBitmapFromPixels(result.Rgb, result.Width, result.Height, 3))
            using (SKData encoded = bitmap.Encode(SKEncodedImageFormat.Jpeg, jpegQuality))
                jpeg = encoded != null ? encoded.ToArray() : null;
        }
        return result;
    }

    /// <summary>
    /// Describes one drawn occurrence returned by GetImageUsages. Mask sizes are 0 when the image
    /// has no mask stream, and display sizes are in the matrix's units.
    /// </summary>
    internal sealed class ImageUsage
    {
        public int ImageWidth;
        public int ImageHeight;
        public int MaskWidth;
        public int MaskHeight;
        public double DisplayWidth;
        public double DisplayHeight;
    }
}
