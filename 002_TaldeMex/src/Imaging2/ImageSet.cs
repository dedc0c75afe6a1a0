/*
 * Holds one image entry's descriptive data (source kind, title, description, thumbnail) alongside
 * five lists that both constructors create empty and leave for other code to fill. The two
 * constructors differ only in where the thumbnail comes from: a file path with a built-in fallback
 * image, or an image passed in directly.
 */
using Bootstrap;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ArtKinds;

namespace Imaging2
{
  internal class ImageSet
  {
    public List<Color> Palette;
    public List<int> Indices;
    public List<float> Weights;
    public List<bool> Flags;
    public List<string> Labels;
    public ArtKind Source;
    public string Title;
    public string Description;
    public Image Thumbnail;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ImageSet(ArtKind source, string title, string description, string imagePath)
    {
      StartupHelper.EnsureInitialized();
      this.Palette = new List<Color>();
      this.Indices = new List<int>();
      this.Weights = new List<float>();
      this.Flags = new List<bool>();
      this.Labels = new List<string>();
      // The empty defaults are overwritten right away, so passing null for title or description
      // leaves these fields null.
      this.Title = "";
      this.Description = "";
      this.Source = source;
      this.Title = title;
      this.Description = description;
      // A missing file falls back to a bundled image, while Image.FromFile keeps an existing file
      // locked until the image is disposed.
      this.Thumbnail = (File.Exists(imagePath) ? Image.FromFile(imagePath) : App.Images.ImageResources2.LoadImage02());
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ImageSet(ArtKind source, string title, string description, Image image)
    {
      StartupHelper.EnsureInitialized();
      this.Palette = new List<Color>();
      this.Indices = new List<int>();
      this.Weights = new List<float>();
      this.Flags = new List<bool>();
      this.Labels = new List<string>();
      this.Title = "";
      this.Description = "";
      this.Source = source;
      this.Title = title;
      this.Description = description;
      // The caller's image is stored as given, with no fallback, so null stays null.
      this.Thumbnail = image;
    }
  }
}
