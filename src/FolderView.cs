internal sealed partial class FolderView : ColumnSpecBase
{
   private AnnotationBuilder builder;
   private PropertyBag properties = new PropertyBag();
   private ViewSettings settings;
   private ViewMode viewMode;
   private object columns;

   /// <summary>
   /// Only this constructor calls Initialize; the property-bag constructor does not.
   /// </summary>
   public FolderView()
   {
      this.Initialize();
   }

   /// <summary>
   /// A null bag leaves the empty PropertyBag from the field initializer in place, with no settings
   /// and the default view mode.
   /// </summary>
   internal FolderView(PropertyBag properties)
   {
      if (properties != null)
      {
         this.properties = properties;
         PropertyBag settingsBag = null;
         // The settings entry may be a PropertyBag or an ItemWrapper around one. Anything else
         // leaves settings null.
         if (this.properties.Get(StringLookup.Get(-1029569103)) is PropertyBag)
         {
            settingsBag = this.properties.Get(StringLookup.Get(-1029569103)) as PropertyBag;
         }
         else if (this.properties.Get(StringLookup.Get(-1029569103)) is ItemWrapper)
         {
            settingsBag = ((ItemWrapper) this.properties.Get(StringLookup.Get(-1029569103))).GetItem() as PropertyBag;
         }
         if (settingsBag != null)
         {
            this.settings = new ViewSettings(settingsBag);
         }
         NormalizedString viewName = this.properties.Get(StringLookup.Get(-1029562679)) as NormalizedString;
         // The view name must match one of three texts exactly, giving Details, Tile or Hidden.
         // Any other name, or a missing one, keeps the current mode.
         if (viewName != null)
         {
            if (viewName.GetText().Equals(StringLookup.Get(-1029432553)))
            {
               this.SetViewMode(ViewMode.Details);
            }
            else if (viewName.GetText().Equals(StringLookup.Get(-1029423772)))
            {
               this.SetViewMode(ViewMode.Tile);
            }
            else if (viewName.GetText().Equals(StringLookup.Get(-1029438748)))
            {
               this.SetViewMode(ViewMode.Hidden);
            }
         }
      }
   }

   /// <summary>
   /// A new collection dictionary names its type.
   /// </summary>
   private void Initialize()
   {
      properties["Type"] = new NormalizedString("Collection");
   }

   internal void SetViewMode(ViewMode mode)
   {
      viewMode = mode;
   }
}
