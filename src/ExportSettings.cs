/*
 * Holds the settings and running state for one export pass, such as flags, counters, form-filling
 * and signing switches, named streams and namespace strings. Both constructors take an
 * ObjectWriter, either directly or from the model's GetWriter(), and create a RendererHost bound to
 * this instance. They set the green-sequence and bottom-punctuation keys to NodeKey.White() and the
 * top key to NodeKey.Empty. Every other field keeps its default: nullables start null, the two
 * namespace strings empty and _culeCL 1033.
 */
using System;
using System.Collections.Generic;
using System.IO;
internal sealed class ExportSettings : ecw
{
    private System.Nullable<int> _columnGap;

    private System.Nullable<int> _cellPadding;

    private ImageInfo _imageInfo;

    private NodeKey _greenSequence;

    private RendererHost _asciiScanner;

    private bool _rotateWords;

    private string _label;

    private bool _isPath;

    private int _recursionCounter;

    private bool _fillFormFields;

    private bool _flatten;

    private bool _fillForm;

    private int _innerBitsState;

    private int _bitPos;

    private int _startCol;

    private ObjectWriter _writer;

    private bool _sign;

    private bool _certifyDocument;

    private bool _collapsible;

    private bool _synthetic;

    private EntityModel _model;

    private string _bimiString;

    private string _folderPath;

    private string _xfaString;

    private System.Collections.Generic.Dictionary<string, Stream> _streamDictionary;

    private NodeKey _bottomHangingPunctuation;

    private NodeKey _topHangingPunctuation;

    private bool _edgeTopEffective;

    private bool _edgeBottomEffective;

    private System.Nullable<bool> _regionsPageRelative;

    private bool _firstAdc;

    private bool _ignoreTextAlignmentAtLineEnds;

    private int _oldTextAlignLastLineAdjust;

    private string _defaultNamespaceCL = string.Empty;

    private string _xhtmlCL = string.Empty;

    private short _culeCL = 1033;

    internal ExportSettings(ObjectWriter writer)
    {
        this._writer = writer;
        this._asciiScanner = new RendererHost(this);
        this._greenSequence = NodeKey.White();
        this._topHangingPunctuation = NodeKey.Empty;
        this._bottomHangingPunctuation = NodeKey.White();
    }
    internal ExportSettings(EntityModel model)
    {
        // Only this constructor stores the model; the other leaves _model null.
        this._model = model;
        this._writer = model.GetWriter();
        this._asciiScanner = new RendererHost(this);
        this._greenSequence = NodeKey.White();
        this._topHangingPunctuation = NodeKey.Empty;
        this._bottomHangingPunctuation = NodeKey.White();
    }
}
