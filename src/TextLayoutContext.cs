/*
 * Layout state built around a required ContentGraphics and TextLayoutSettings; the offsets start at
 * zero and the scale at 100.
 */
using System;

internal sealed class TextLayoutContext {
    private ContentGraphics engine;
    private TextLayoutSettings settings;

    private object lineBreaker;

    private float offsetX;
    private float offsetY;

    private float scale = 100f;

    private ColorFill fill;

    private BrushBase node;

    private FontBase font;

    private ColorSpace colorSpace;

    /// <summary>
    /// Private, so outside code must use the constructor that checks its arguments.
    /// </summary>
    private TextLayoutContext() { }

    /// <summary>
    /// Each argument is checked, the engine first, before either one is stored.
    /// </summary>
    internal TextLayoutContext(ContentGraphics layoutEngine, TextLayoutSettings layoutSettings) {
        if (layoutEngine == null) {
            throw new ArgumentNullException(StringLookup.Get(-1029638921));
        }
        if (layoutSettings == null) {
            throw new ArgumentNullException(StringLookup.Get(-1029638944));
        }

        engine = layoutEngine;
        settings = layoutSettings;
    }
}
