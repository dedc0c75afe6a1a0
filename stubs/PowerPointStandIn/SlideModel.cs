// Stand-in for PowerPoint itself (the host, which does not run here): slides and their shapes, in memory.
// See OfficeObject.cs for how members the classes here do not declare behave.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public class SlideList : OfficeObject
    {
        static int nextSlideId = 256;
        internal readonly PresentationModel Presentation;
        internal readonly List<SlideModel> Items = new List<SlideModel>();

        public SlideList(PresentationModel presentation)
        {
            Presentation = presentation;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public Slide get_Item(object index)
        {
            return (Slide)Items[System.Convert.ToInt32(index) - 1].Self;
        }

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            var slide = new SlideModel(this, nextSlideId++);
            Create<Slide>(slide);
            Items.Insert(System.Math.Min(System.Math.Max(Index, 1), Items.Count + 1) - 1, slide);
            return (Slide)slide.Self;
        }

        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            return Add(Index, PpSlideLayout.ppLayoutCustom);
        }

        public Slide FindBySlideID(int SlideID)
        {
            SlideModel slide = Items.FirstOrDefault(s => s.SlideID == SlideID);
            return slide == null ? null : (Slide)slide.Self;
        }

        public SlideRange Range(object Index)
        {
            return SlideRangeModel.Of(Pick(Items, Index, s => s.Name));
        }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(s => s.Self).ToList().GetEnumerator();
        }

        /// <summary>Items picked as Range(Index) does: all when Index is missing, else by number, name or an array of them.</summary>
        internal static List<T> Pick<T>(List<T> items, object index, System.Func<T, string> nameOf)
        {
            if (index == null || index is System.Reflection.Missing)
                return items.ToList();
            var keys = index is System.Array ? ((System.Array)index).Cast<object>() : new[] { index };
            return keys.Select(k => k is string ? items.First(i => nameOf(i) == (string)k) : items[System.Convert.ToInt32(k) - 1]).ToList();
        }
    }

    public class SlideModel : OfficeObject
    {
        readonly SlideList owner;

        public SlideModel(SlideList owner, int slideId)
        {
            this.owner = owner;
            SlideID = slideId;
            Shapes = Create<Shapes>(new ShapeList(this));
            Tags = Create<Tags>(new TagsModel());
            Set("Name", "Slide" + slideId);
        }

        internal ShapeList ShapeModels
        {
            get { return (ShapeList)((Castle.DynamicProxy.IProxyTargetAccessor)Shapes).GetInterceptors()[0]; }
        }

        internal PresentationModel Presentation
        {
            get { return owner.Presentation; }
        }

        internal string Name
        {
            get { return (string)((Slide)Self).Name; }
        }

        public int SlideID { get; private set; }

        public int SlideIndex
        {
            get { return owner.Items.IndexOf(this) + 1; }
        }

        public int SlideNumber
        {
            get { return SlideIndex; }
        }

        public Shapes Shapes { get; private set; }

        public Tags Tags { get; private set; }

        public object Parent
        {
            get { return owner.Presentation.Self; }
        }

        public Application Application
        {
            get { return owner.Presentation.Application; }
        }

        public void Delete()
        {
            owner.Items.Remove(this);
        }

        public void MoveTo(int toPos)
        {
            owner.Items.Remove(this);
            owner.Items.Insert(toPos - 1, this);
        }

        public void Select()
        {
            owner.Presentation.Window.Show(this);
        }

        public SlideRange Duplicate()
        {
            owner.Add(SlideIndex + 1, PpSlideLayout.ppLayoutBlank);
            SlideModel model = owner.Items[SlideIndex];
            foreach (ShapeModel shape in ShapeModels.Items)
                model.ShapeModels.CopyOf(shape);
            return SlideRangeModel.Of(new List<SlideModel> { model });
        }
    }

    public class SlideRangeModel : ItemList
    {
        readonly List<SlideModel> slides;

        SlideRangeModel(List<SlideModel> slides) : base(slides.Select(s => s.Self))
        {
            this.slides = slides;
        }

        internal static SlideRange Of(List<SlideModel> slides)
        {
            return Create<SlideRange>(new SlideRangeModel(slides));
        }

        public int SlideIndex
        {
            get { return slides[0].SlideIndex; }
        }

        public int SlideID
        {
            get { return slides[0].SlideID; }
        }

        public Shapes Shapes
        {
            get { return slides[0].Shapes; }
        }

        public Tags Tags
        {
            get { return slides[0].Tags; }
        }

        public void Delete()
        {
            slides.ForEach(s => s.Delete());
        }

        public void Select()
        {
            slides[0].Select();
        }
    }

    public class ShapeList : OfficeObject
    {
        internal readonly SlideModel Slide;
        internal readonly List<ShapeModel> Items = new List<ShapeModel>();
        int nextId = 2;

        public ShapeList(SlideModel slide)
        {
            Slide = slide;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public Shape get_Item(object index)
        {
            return (Shape)SlideList.Pick(Items, index, s => s.Name)[0].Self;
        }

        public ShapeRange Range(object Index)
        {
            return ShapeRangeModel.Of(SlideList.Pick(Items, Index, s => s.Name));
        }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(s => s.Self).ToList().GetEnumerator();
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            Shape shape = New(MsoShapeType.msoAutoShape, "Shape", Left, Top, Width, Height);
            shape.AutoShapeType = Type;
            return shape;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return New(MsoShapeType.msoTextBox, "TextBox", Left, Top, Width, Height);
        }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            return New(MsoShapeType.msoPicture, "Picture", Left, Top, Width < 0 ? 100 : Width, Height < 0 ? 100 : Height);
        }

        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
        {
            return New(MsoShapeType.msoLine, "Line", System.Math.Min(BeginX, EndX), System.Math.Min(BeginY, EndY),
                System.Math.Abs(EndX - BeginX), System.Math.Abs(EndY - BeginY));
        }

        public Shape AddTable(int NumRows, int NumColumns, float Left, float Top, float Width, float Height)
        {
            return New(MsoShapeType.msoTable, "Table", Left, Top, Width < 0 ? 100 * NumColumns : Width, Height < 0 ? 40 * NumRows : Height);
        }

        internal Shape New(MsoShapeType type, string kind, float left, float top, float width, float height)
        {
            var model = new ShapeModel(this, nextId++, type);
            var shape = Create<Shape>(model);
            Items.Add(model);
            shape.Name = kind + " " + (model.Id - 1);
            shape.Left = left;
            shape.Top = top;
            shape.Width = width;
            shape.Height = height;
            return shape;
        }

        internal ShapeModel CopyOf(ShapeModel original)
        {
            var from = (Shape)original.Self;
            New(original.Type, "Shape", from.Left, from.Top, from.Width, from.Height).Name = from.Name;
            return Items[Items.Count - 1];
        }
    }

    public class ShapeModel : OfficeObject
    {
        internal readonly ShapeList Owner;

        public ShapeModel(ShapeList owner, int id, MsoShapeType type)
        {
            Owner = owner;
            Id = id;
            Type = type;
            Tags = Create<Tags>(new TagsModel());
        }

        internal string Name
        {
            get { return ((Shape)Self).Name; }
        }

        public int Id { get; private set; }

        public MsoShapeType Type { get; private set; }

        public Tags Tags { get; private set; }

        public object Parent
        {
            get { return Owner.Slide.Self; }
        }

        public int ZOrderPosition
        {
            get { return Owner.Items.IndexOf(this) + 1; }
        }

        public MsoTriState HasTextFrame
        {
            get { return Type == MsoShapeType.msoAutoShape || Type == MsoShapeType.msoTextBox ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public void Delete()
        {
            Owner.Items.Remove(this);
            Owner.Slide.Presentation.Window.Unselect(this);
        }

        public void Select(MsoTriState Replace)
        {
            Owner.Slide.Presentation.Window.Select(this, Replace != MsoTriState.msoFalse);
        }

        public ShapeRange Duplicate()
        {
            ShapeModel copy = Owner.CopyOf(this);
            ((Shape)copy.Self).Left += 10;
            ((Shape)copy.Self).Top += 10;
            return ShapeRangeModel.Of(new List<ShapeModel> { copy });
        }
    }

    public class ShapeRangeModel : ItemList
    {
        internal readonly List<ShapeModel> Shapes;

        ShapeRangeModel(List<ShapeModel> shapes) : base(shapes.Select(s => s.Self))
        {
            Shapes = shapes;
        }

        internal static ShapeRange Of(List<ShapeModel> shapes)
        {
            return Create<ShapeRange>(new ShapeRangeModel(shapes));
        }

        IEnumerable<Shape> All
        {
            get { return Shapes.Select(s => (Shape)s.Self); }
        }

        public string Name
        {
            get { return All.First().Name; }
        }

        public Tags Tags
        {
            get { return All.First().Tags; }
        }

        public MsoShapeType Type
        {
            get { return Shapes.Select(s => s.Type).Distinct().Count() == 1 ? Shapes[0].Type : MsoShapeType.msoShapeTypeMixed; }
        }

        // A range's position and size are those of the box around its shapes; setting them moves every shape.
        public float Left
        {
            get { return All.Min(s => s.Left); }
            set { float by = value - Left; foreach (Shape s in All) s.Left += by; }
        }

        public float Top
        {
            get { return All.Min(s => s.Top); }
            set { float by = value - Top; foreach (Shape s in All) s.Top += by; }
        }

        public float Width
        {
            get { return All.Max(s => s.Left + s.Width) - Left; }
            set { if (Shapes.Count == 1) All.First().Width = value; }
        }

        public float Height
        {
            get { return All.Max(s => s.Top + s.Height) - Top; }
            set { if (Shapes.Count == 1) All.First().Height = value; }
        }

        public void Delete()
        {
            Shapes.ToList().ForEach(s => s.Delete());
        }

        public void Select(MsoTriState Replace)
        {
            for (int i = 0; i < Shapes.Count; i++)
                Shapes[i].Select(i == 0 ? Replace : MsoTriState.msoFalse);
        }

        public ShapeRange Duplicate()
        {
            return Of(Shapes.Select(s => s.Owner.CopyOf(s)).ToList());
        }
    }
}
