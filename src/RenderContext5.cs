/// <summary>
/// Holds the state of one rendering context: parent and surface, font, layout and paint options, a
/// native handle, interaction flags, change and error handlers, and a background. autoSize,
/// allowRedraw and isActive start true, and every other flag starts false.
/// </summary>
internal sealed class RenderContext5 : RenderContextBase
{
   private ContextParent parent;
   private RenderSurface surface;
   internal object tag;
   private string name;
   private FontSource fontSource;
   private LayoutOptions layoutOptions;
   private PaintOptions paintOptions;
   internal NativeHandle handle;
   internal bool isVisible;
   internal bool isEnabled;
   internal bool isFocused;
   internal bool isSelected;
   internal bool isHovered;
   internal bool isPressed;
   private bool isDisposed;
   private ChangeEventHandler changed;
   private BackgroundStyle background;
   private ValueChangedHandler valueChanged;
   private ObjectEventHandler objectChanged;
   private ReadCompletedHandler readCompleted;
   private ErrorHandler errorHandler;
   private ValueChangedEventHandler valueChangedEvent;
   private bool autoSize = true;
   internal bool allowRedraw = true;
   internal bool isActive = true;

   public RenderContext5()
   {
   }
}
