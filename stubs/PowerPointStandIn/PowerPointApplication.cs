// Stand-in for PowerPoint itself (the host, which does not run here): the application, its presentations and
// windows, in memory. See OfficeObject.cs for how members the classes here do not declare behave.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public class PowerPointApplication : OfficeObject
    {
        internal readonly List<PresentationModel> Open = new List<PresentationModel>();
        internal PresentationModel Active;

        // The clipboard: what was copied last (shapes with their effects, or slides), and the picked-up animation.
        internal List<ShapeModel> ClipShapes = new List<ShapeModel>();
        internal List<EffectModel> ClipEffects = new List<EffectModel>();
        internal List<SlideModel> ClipSlides = new List<SlideModel>();
        internal List<EffectModel> PickedAnimation = new List<EffectModel>();
        internal string ClipText = "";

        // PowerPoint's main window, which owns the add-in's windows: a plain form that is never shown.
        readonly System.Windows.Forms.Form mainWindow = new System.Windows.Forms.Form();

        public static Application Start()
        {
            var app = new PowerPointApplication();
            Create<Application>(app);
            app.Presentations = Create<Presentations>(new PresentationList(app));
            return (Application)app.Self;
        }

        public static PowerPointApplication Of(Application application)
        {
            return (PowerPointApplication)((Castle.DynamicProxy.IProxyTargetAccessor)application).GetInterceptors()[0];
        }

        public Presentations Presentations { get; private set; }

        public Presentation ActivePresentation
        {
            get { return Active == null ? null : (Presentation)Active.Self; }
        }

        public DocumentWindow ActiveWindow
        {
            get { return Active == null ? null : (DocumentWindow)Active.Window.Self; }
        }

        public DocumentWindows Windows
        {
            get { return Create<DocumentWindows>(new ItemList(Open.Select(p => p.Window.Self))); }
        }

        /// <summary>Keeps copies of shapes, and of their effects, as they are now.</summary>
        internal void CopyShapes(List<ShapeModel> shapes)
        {
            ClipShapes = shapes.Select(s => s.CopyInto(s.Owner)).ToList();
            ClipEffects = new List<EffectModel>();
            for (int i = 0; i < shapes.Count; i++)
                foreach (EffectModel effect in shapes[i].Slide.TimeLineModel.Main.Effects.Where(e => e.Target == shapes[i]).ToList())
                    ClipEffects.Add(effect.CopyTo(new SequenceModel(null), (Shape)ClipShapes[i].Self));
            ClipSlides = new List<SlideModel>();
        }

        internal void CopySlides(List<SlideModel> slides)
        {
            ClipSlides = slides.ToList();
            ClipShapes = new List<ShapeModel>();
            ClipEffects = new List<EffectModel>();
        }

        public string Version
        {
            get { return "16.0"; }
        }

        public int HWND
        {
            get { return (int)mainWindow.Handle; }
        }

        public void Activate()
        {
        }
    }

    public class PresentationList : OfficeObject
    {
        readonly PowerPointApplication app;

        public PresentationList(PowerPointApplication app)
        {
            this.app = app;
        }

        public int Count
        {
            get { return app.Open.Count; }
        }

        public Presentation get_Item(object index)
        {
            PresentationModel found = index is string
                ? app.Open.FirstOrDefault(p => p.Name == (string)index || p.FullName == (string)index)
                : app.Open.ElementAtOrDefault(System.Convert.ToInt32(index) - 1);
            return found == null ? null : (Presentation)found.Self;
        }

        public Presentation Add(MsoTriState WithWindow)
        {
            return Open("Presentation" + (app.Open.Count + 1));
        }

        public Presentation Open(string FileName)
        {
            var presentation = new PresentationModel(app, FileName);
            Create<Presentation>(presentation);
            app.Open.Add(presentation);
            app.Active = presentation;
            return (Presentation)presentation.Self;
        }

        public IEnumerator GetEnumerator()
        {
            return app.Open.Select(p => p.Self).ToList().GetEnumerator();
        }
    }

    public class PresentationModel : OfficeObject
    {
        readonly PowerPointApplication app;
        internal readonly DocumentWindowModel Window;
        string fullName;

        public PresentationModel(PowerPointApplication app, string fullName)
        {
            this.app = app;
            this.fullName = fullName;
            Slides = Create<Slides>(new SlideList(this));
            Tags = Create<Tags>(new TagsModel());
            PageSetup = Create<PageSetup>(new OfficeObject());
            PageSetup.SlideWidth = 960;
            PageSetup.SlideHeight = 540;
            Window = new DocumentWindowModel(this);
            Create<DocumentWindow>(Window);
        }

        internal SlideList SlideModels
        {
            get { return (SlideList)((Castle.DynamicProxy.IProxyTargetAccessor)Slides).GetInterceptors()[0]; }
        }

        public Application Application
        {
            get { return (Application)app.Self; }
        }

        public object Parent
        {
            get { return app.Self; }
        }

        public Slides Slides { get; private set; }

        public Tags Tags { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public string FullName
        {
            get { return fullName; }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(fullName.Replace('\\', '/')); }
        }

        public string Path
        {
            get
            {
                int cut = fullName.Replace('\\', '/').LastIndexOf('/');
                return cut < 0 ? "" : fullName.Substring(0, cut);
            }
        }

        public DocumentWindows Windows
        {
            get { return Create<DocumentWindows>(new ItemList(new[] { Window.Self })); }
        }

        public void Save()
        {
            Set("Saved", MsoTriState.msoTrue);
        }

        public void SaveAs(string FileName)
        {
            fullName = FileName;
            Save();
        }

        public void Close()
        {
            app.Open.Remove(this);
            if (app.Active == this)
                app.Active = app.Open.LastOrDefault();
        }
    }

    /// <summary>A fixed list of objects, for collections the host hands out whole (windows, ranges).</summary>
    public class ItemList : OfficeObject
    {
        internal readonly List<object> Items;

        public ItemList(IEnumerable<object> items)
        {
            Items = items.ToList();
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public object get_Item(object index)
        {
            return Items[System.Convert.ToInt32(index) - 1];
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class TagsModel : OfficeObject
    {
        readonly List<KeyValuePair<string, string>> tags = new List<KeyValuePair<string, string>>();

        public int Count
        {
            get { return tags.Count; }
        }

        // PowerPoint keeps tag names upper-case and answers "" for a tag that is not there.
        public string get_Item(string Name)
        {
            return tags.Where(t => t.Key == Name.ToUpperInvariant()).Select(t => t.Value).FirstOrDefault() ?? "";
        }

        public void Add(string Name, string Value)
        {
            Delete(Name);
            tags.Add(new KeyValuePair<string, string>(Name.ToUpperInvariant(), Value));
        }

        public void Delete(string Name)
        {
            tags.RemoveAll(t => t.Key == Name.ToUpperInvariant());
        }

        internal void CopyFrom(TagsModel other)
        {
            tags.AddRange(other.tags);
        }

        public string Name(int Index)
        {
            return tags[Index - 1].Key;
        }

        public string Value(int Index)
        {
            return tags[Index - 1].Value;
        }

        public IEnumerator GetEnumerator()
        {
            return tags.Select(t => t.Key).GetEnumerator();
        }
    }
}
