/*
 * Keeps fourteen bitmaps in one shared, lazily created instance that is filled on the first
 * LoadImages call. When the display DPI is not standard, each field gets an ImageResources3 bitmap
 * redrawn at the pixel size of an ImageResources2 or App.Images reference image, multiplied by the
 * DPI scale factors. Otherwise each field takes a reference image directly. Callers need
 * GetInstance and then LoadImages before reading the fields, which stay null until then.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace Imaging.Assets
{
    internal class ImageSet
    {
        /// <summary>
        /// Public fields that are null until LoadImages has run, and are replaced only by that
        /// call.
        /// </summary>
        public System.Drawing.Bitmap Image01;

        public System.Drawing.Bitmap Image02;

        public System.Drawing.Bitmap Image03;

        public System.Drawing.Bitmap Image04;

        public System.Drawing.Bitmap Image05;

        public System.Drawing.Bitmap Image06;

        public System.Drawing.Bitmap Image07;

        public System.Drawing.Bitmap Image08;

        public System.Drawing.Bitmap Image09;

        public System.Drawing.Bitmap Image10;

        public System.Drawing.Bitmap Image11;

        public System.Drawing.Bitmap Image12;

        public System.Drawing.Bitmap Image13;

        public System.Drawing.Bitmap Image14;

        /// <summary>
        /// Set only after all fourteen fields are assigned. If an exception is thrown partway
        /// through, it stays false and the next call reloads every field.
        /// </summary>
        private bool isLoaded;

        private static ImageSet instance;

        /// <summary>
        /// The private constructor means GetInstance is the only way to get an instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImageSet()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageSet GetInstance()
        {
            // Created on the first call; every later call returns that same object.
            if (instance == null)
            {
                instance = new ImageSet();
            }
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadImages()
        {
            // Later calls return at once, so the images chosen on the first call stay in use even
            // if the DPI changes afterwards.
            if (isLoaded)
            {
                return;
            }
            if (Layout.GeometryHelper.IsNonStandardDpi())
            {
                // Scaling a 1x1 size gives separate per-axis factors. With a factor of 1.25 and a
                // 16x16 reference image, the target is 20x20; a 17-pixel side gives 21.25, which
                // the int cast truncates to 21.
                System.Drawing.SizeF sizeF = Layout.GeometryHelper.ScaleSizeFToDpi(new System.Drawing.SizeF(1f, 1f));
                // Images are sized in groups. The first three use the size of GetBitmap012, the
                // next three GetBitmap09, the next three GetBitmap172 and the next three
                // GetBitmap20. The last two each use their own App.Images reference. Each line
                // calls its reference getter twice, once for width and once for height.
                Image01 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap11(), (int)(ImageResources.ImageResources2.GetBitmap012().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap012().Height * sizeF.Height));
                Image02 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap10(), (int)(ImageResources.ImageResources2.GetBitmap012().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap012().Height * sizeF.Height));
                Image03 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap12(), (int)(ImageResources.ImageResources2.GetBitmap012().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap012().Height * sizeF.Height));
                Image04 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap17(), (int)(ImageResources.ImageResources2.GetBitmap09().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap09().Height * sizeF.Height));
                Image05 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap16(), (int)(ImageResources.ImageResources2.GetBitmap09().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap09().Height * sizeF.Height));
                Image06 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap18(), (int)(ImageResources.ImageResources2.GetBitmap09().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap09().Height * sizeF.Height));
                Image07 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap14(), (int)(ImageResources.ImageResources2.GetBitmap172().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap172().Height * sizeF.Height));
                Image08 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap13(), (int)(ImageResources.ImageResources2.GetBitmap172().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap172().Height * sizeF.Height));
                Image09 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap15(), (int)(ImageResources.ImageResources2.GetBitmap172().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap172().Height * sizeF.Height));
                Image10 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap20(), (int)(ImageResources.ImageResources2.GetBitmap20().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap20().Height * sizeF.Height));
                Image11 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap19(), (int)(ImageResources.ImageResources2.GetBitmap20().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap20().Height * sizeF.Height));
                Image12 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap21(), (int)(ImageResources.ImageResources2.GetBitmap20().Width * sizeF.Width), (int)(ImageResources.ImageResources2.GetBitmap20().Height * sizeF.Height));
                Image13 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap09(), (int)(App.Images.ImageResources2.GetImage092().Width * sizeF.Width), (int)(App.Images.ImageResources2.GetImage092().Height * sizeF.Height));
                Image14 = ResizeBitmap(ImageResources.ImageResources3.LoadBitmap08(), (int)(App.Images.ImageResources2.GetImage08().Width * sizeF.Width), (int)(App.Images.ImageResources2.GetImage08().Height * sizeF.Height));
            }
            else
            {
                // At standard DPI, the reference images are assigned as returned, without resizing
                // or copying here.
                Image01 = ImageResources.ImageResources2.GetBitmap012();
                Image02 = ImageResources.ImageResources2.GetBitmap032();
                Image03 = ImageResources.ImageResources2.GetBitmap04();
                Image04 = ImageResources.ImageResources2.GetBitmap09();
                Image05 = ImageResources.ImageResources2.GetBitmap112();
                Image06 = ImageResources.ImageResources2.GetBitmap06();
                Image07 = ImageResources.ImageResources2.GetBitmap172();
                Image08 = ImageResources.ImageResources2.GetBitmap162();
                Image09 = ImageResources.ImageResources2.GetBitmap15();
                Image10 = ImageResources.ImageResources2.GetBitmap20();
                Image11 = ImageResources.ImageResources2.GetBitmap19();
                Image12 = ImageResources.ImageResources2.GetBitmap18();
                Image13 = App.Images.ImageResources2.GetImage092();
                Image14 = App.Images.ImageResources2.GetImage08();
            }
            // Marks loading done only after one of the two branches has filled every field.
            isLoaded = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Drawing.Bitmap ResizeBitmap(System.Drawing.Bitmap source, int width, int height)
        {
            // The new bitmap is created with the target pixel size and the constructor's default
            // ARGB format, so an alpha channel is available for transparency.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            // Changes only the stored resolution metadata to 300 DPI; the pixel dimensions stay
            // width by height.
            bitmap.SetResolution(300f, 300f);
            // Starts from fully transparent pixels, so any area the drawn image leaves uncovered
            // stays see-through.
            graphics.Clear(System.Drawing.Color.Transparent);
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Stretches the whole source onto the whole target. If the two aspect ratios differ,
            // the image is distorted rather than cropped or padded.
            graphics.DrawImage(source, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), new System.Drawing.Rectangle(0, 0, source.Width, source.Height), System.Drawing.GraphicsUnit.Pixel);
            // Releases only the Graphics. The source bitmap is left as it is, and the caller owns
            // the returned bitmap.
            graphics.Dispose();
            return bitmap;
        }
    }
}
