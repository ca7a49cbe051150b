/*
 * A 3D presentation page resource built from a stream that is wrapped in a Model3DAsset asset. It exposes
 * the asset's views, default view, format, instantiate script, file name and animation. Each
 * setter writes through asset.GetSettings() or asset, then calls OnPropertyChanged with a looked-up key.
 */
using System;
using System.IO.Compression;
using System.IO;

internal sealed class PresentationPage : FileResource
{
   private PresentationActivation activation;

   private Model3DAsset asset;

   private FormXObject appearance = default(FormXObject);

   public PresentationPage(Rect bounds, Stream stream)
      : base(bounds)
   {
      if (stream == null)
      {
         // A null stream fails before the asset is created.
         throw new System.ArgumentNullException(StringLookup.sfz(-1029354187));
      }

      asset = new Model3DAsset(stream);
   }

   /// <summary>
   /// Recomputed from the asset on every read, so no copy is cached here.
   /// </summary>
   public Model3DViewCollection Views => asset.GetSettings().GetViews();

   public int DefaultView
   {
      get => asset.GetSettings().GetDefaultView();
      set
      {
         // DefaultView, Type and OnInstantiate each go through the settings' own setter.
         asset.GetSettings().SetDefaultView(value);
         OnPropertyChanged(StringLookup.sfz(-1029598245));
      }
   }

   public Model3DFormat Type
   {
      get => asset.GetSettings().GetFormat();
      set
      {
         asset.GetSettings().SetFormat(value);
         OnPropertyChanged(StringLookup.sfz(-1029353013));
      }
   }

   public string OnInstantiate
   {
      get => asset.GetSettings().GetInstantiateScript();
      set
      {
         asset.GetSettings().SetInstantiateScript(value);
         OnPropertyChanged(StringLookup.sfz(-1029598259));
      }
   }

   public PresentationActivation Activation
   {
      get => activation;
      set
      {
         // Activation is held only in this object and is not written into the asset.
         activation = value;
         OnPropertyChanged(StringLookup.sfz(-1029598239));
      }
   }

   public override string FileName
   {
      get => asset.GetFileName();
      set
      {
         // Null throws NullReferenceException and empty throws ArgumentException. The asset is
         // renamed only when the name differs, but OnPropertyChanged is called in either case.
         if (value == null)
         {
            throw new System.NullReferenceException(StringLookup.sfz(-1029598448));
         }

         if (value.Length == 0)
         {
            throw new System.ArgumentException(StringLookup.sfz(-1029598450));
         }

         if (asset != null && asset.GetFileName() != value)
         {
            asset.SetFileName(value);
         }

         OnPropertyChanged(StringLookup.sfz(-1029598420));
      }
   }

   public Animation3D Animation
   {
      get => asset.GetSettings().GetAnimation();
      set
      {
         // Unlike the other setters, this one does nothing at all, including no OnPropertyChanged call, when the
         // asset or GetSettings() is null.
         if (asset != null && asset.GetSettings() != null)
         {
            asset.GetSettings().SetAnimation(value);
            OnPropertyChanged(StringLookup.sfz(-1029598371));
         }
      }
   }
}
