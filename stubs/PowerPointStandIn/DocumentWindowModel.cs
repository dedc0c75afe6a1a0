// Stand-in for PowerPoint itself (the host, which does not run here): a presentation's window, what it shows
// and what is selected in it. See OfficeObject.cs for how members the classes here do not declare behave.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public class DocumentWindowModel : OfficeObject
    {
        readonly PresentationModel presentation;
        readonly List<ShapeModel> selected = new List<ShapeModel>();
        SlideModel shown;

        public DocumentWindowModel(PresentationModel presentation)
        {
            this.presentation = presentation;
            Set("ViewType", PpViewType.ppViewNormal);
        }

        internal SlideModel Shown
        {
            get
            {
                List<SlideModel> slides = presentation.SlideModels.Items;
                return slides.Contains(shown) ? shown : slides.FirstOrDefault();
            }
        }

        internal void Show(SlideModel slide)
        {
            if (slide != shown)
                selected.Clear();
            shown = slide;
        }

        internal void Select(IEnumerable<ShapeModel> shapes, bool replace)
        {
            Show(shapes.First().Owner.Slide);
            if (replace)
                selected.Clear();
            selected.AddRange(shapes.Where(s => !selected.Contains(s)).ToList());
            Changed();
        }

        internal void Unselect(ShapeModel shape)
        {
            if (selected.Remove(shape))
                Changed();
        }

        /// <summary>Tells the add-in that the selection changed, as PowerPoint does through its application's event.</summary>
        internal void Changed()
        {
            PowerPointApplication.Of(presentation.Application).Raise("WindowSelectionChange", Selection);
        }

        public Presentation Presentation
        {
            get { return (Presentation)presentation.Self; }
        }

        public Selection Selection
        {
            get { return Create<Selection>(new SelectionModel(this, selected.ToList())); }
        }

        // The slide pane is the active one, as in PowerPoint's normal view while a slide is edited.
        public Pane ActivePane
        {
            get
            {
                var pane = new OfficeObject();
                pane.Set("ViewType", PpViewType.ppViewSlide);
                return Create<Pane>(pane);
            }
        }

        public View View
        {
            get { return Create<View>(new ViewModel(this)); }
        }

        public int HWND
        {
            get { return 0; }
        }

        public void Activate()
        {
        }

        public int PointsToScreenPixelsX(float Points)
        {
            return (int)(Points * 96 / 72);
        }

        public int PointsToScreenPixelsY(float Points)
        {
            return (int)(Points * 96 / 72);
        }

        public class ViewModel : OfficeObject
        {
            readonly DocumentWindowModel window;

            public ViewModel(DocumentWindowModel window)
            {
                this.window = window;
            }

            public object Slide
            {
                get { return window.Shown == null ? null : window.Shown.Self; }
            }

            public void GotoSlide(int Index)
            {
                window.Show(window.presentation.SlideModels.Items[Index - 1]);
            }
        }

        public class SelectionModel : OfficeObject
        {
            readonly DocumentWindowModel window;
            readonly List<ShapeModel> shapes;

            public SelectionModel(DocumentWindowModel window, List<ShapeModel> shapes)
            {
                this.window = window;
                this.shapes = shapes;
            }

            public PpSelectionType Type
            {
                get
                {
                    if (shapes.Count > 0)
                        return PpSelectionType.ppSelectionShapes;
                    return window.Shown == null ? PpSelectionType.ppSelectionNone : PpSelectionType.ppSelectionSlides;
                }
            }

            // Like PowerPoint, asking for shapes or slides that are not selected fails.
            public ShapeRange ShapeRange
            {
                get
                {
                    if (shapes.Count == 0)
                        throw new System.Runtime.InteropServices.COMException("Nothing appropriate is currently selected.");
                    return ShapeRangeModel.Of(shapes);
                }
            }

            public SlideRange SlideRange
            {
                get
                {
                    if (window.Shown == null)
                        throw new System.Runtime.InteropServices.COMException("Nothing appropriate is currently selected.");
                    return SlideRangeModel.Of(new List<SlideModel> { window.Shown });
                }
            }

            public bool HasChildShapeRange
            {
                get { return false; }
            }

            public void Unselect()
            {
                window.selected.Clear();
                window.Changed();
            }
        }
    }
}
