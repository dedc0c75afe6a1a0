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

        public SlideRange Paste(int Index)
        {
            var pasted = new List<SlideModel>();
            int at = Index < 1 || Index > Items.Count ? Items.Count + 1 : Index;
            foreach (SlideModel source in PowerPointApplication.Of(Presentation.Application).ClipSlides)
            {
                Add(at + pasted.Count, PpSlideLayout.ppLayoutBlank);
                SlideModel slide = Items[at + pasted.Count - 1];
                slide.CopyContentFrom(source);
                pasted.Add(slide);
            }
            return SlideRangeModel.Of(pasted);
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
            TimeLine = Create<TimeLine>(new TimeLineModel(this));
            Set("Name", "Slide" + slideId);
        }

        internal TimeLineModel TimeLineModel
        {
            get { return ModelOf<TimeLineModel>(TimeLine); }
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

        public TimeLine TimeLine { get; private set; }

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
            owner.Presentation.Window.Changed();
        }

        public SlideRange Duplicate()
        {
            owner.Add(SlideIndex + 1, PpSlideLayout.ppLayoutBlank);
            SlideModel model = owner.Items[SlideIndex];
            model.CopyContentFrom(this);
            return SlideRangeModel.Of(new List<SlideModel> { model });
        }

        public void Copy()
        {
            PowerPointApplication.Of(Application).CopySlides(new List<SlideModel> { this });
        }

        /// <summary>Takes over another slide's shapes, with their effects, its tags and its settings.</summary>
        internal void CopyContentFrom(SlideModel other)
        {
            CopyValuesFrom(other);
            Set("Name", "Slide" + SlideID);
            ModelOf<TagsModel>(Tags).CopyFrom(ModelOf<TagsModel>(other.Tags));
            ShapeModels.PasteCopies(other.ShapeModels.Items, other.TimeLineModel.Main.Effects);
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

        public void Copy()
        {
            PowerPointApplication.Of(slides[0].Application).CopySlides(slides);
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
            ModelOf<OfficeObject>(shape.Fill).Set("Type", MsoFillType.msoFillSolid);
            // As in PowerPoint, a new autoshape shows its fill and its outline.
            shape.Fill.Visible = MsoTriState.msoTrue;
            shape.Line.Visible = MsoTriState.msoTrue;
            return shape;
        }

        public FreeformBuilder BuildFreeform(MsoEditingType EditingType, float X1, float Y1)
        {
            return Create<FreeformBuilder>(new FreeformModel(this, X1, Y1));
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

        public ShapeRange Paste()
        {
            PowerPointApplication app = PowerPointApplication.Of(Slide.Application);
            return ShapeRangeModel.Of(PasteCopies(app.ClipShapes, app.ClipEffects));
        }

        // What is pasted as a picture is one picture the size of the box around the copied shapes.
        public ShapeRange PasteSpecial(PpPasteDataType DataType)
        {
            List<ShapeModel> copied = PowerPointApplication.Of(Slide.Application).ClipShapes;
            ShapeRange box = ShapeRangeModel.Of(copied);
            Shape picture = New(MsoShapeType.msoPicture, "Picture", box.Left, box.Top, box.Width, box.Height);
            return ShapeRangeModel.Of(new List<ShapeModel> { ModelOf<ShapeModel>(picture) });
        }

        /// <summary>Adds copies of shapes (kept or copied elsewhere) to this slide, with copies of their effects.</summary>
        internal List<ShapeModel> PasteCopies(List<ShapeModel> shapes, IEnumerable<EffectModel> effects)
        {
            var copies = new Dictionary<ShapeModel, ShapeModel>();
            foreach (ShapeModel shape in shapes)
            {
                copies[shape] = shape.CopyInto(this);
                Items.Add(copies[shape]);
            }
            foreach (EffectModel effect in effects.ToList())
            {
                ShapeModel target = effect.Target;
                if (target != null && copies.ContainsKey(target))
                    effect.CopyTo(Slide.TimeLineModel.Main, (Shape)copies[target].Self);
            }
            return shapes.Select(s => copies[s]).ToList();
        }

        internal int NextId()
        {
            return nextId++;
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
            shape.Visible = MsoTriState.msoTrue;
            return shape;
        }

        internal ShapeModel CopyOf(ShapeModel original)
        {
            return PasteCopies(new List<ShapeModel> { original }, Slide.TimeLineModel.Main.Effects)[0];
        }
    }

    public class ShapeModel : OfficeObject
    {
        internal readonly ShapeList Owner;
        internal GroupShapeModel Group;
        internal string Text = "";
        internal readonly Dictionary<string, TextRangeModel> TextRanges = new Dictionary<string, TextRangeModel>();

        public ShapeModel(ShapeList owner, int id, MsoShapeType type)
        {
            Owner = owner;
            Id = id;
            Type = type;
            Tags = Create<Tags>(new TagsModel());
            TextFrame = Create<TextFrame>(new TextFrameModel(this));
            TextFrame2 = Create<Microsoft.Office.Interop.PowerPoint.TextFrame2>(new TextFrameModel(this));
        }

        /// <summary>A copy of this shape for a slide (not yet on it): its settings, tags, text and, for a group, its items.</summary>
        internal virtual ShapeModel CopyInto(ShapeList owner)
        {
            return CopyState(new ShapeModel(owner, owner.NextId(), Type));
        }

        protected ShapeModel CopyState(ShapeModel copy)
        {
            Create<Shape>(copy);
            copy.CopyValuesFrom(this);
            ModelOf<TagsModel>(copy.Tags).CopyFrom(ModelOf<TagsModel>(Tags));
            ModelOf<TextFrameModel>(copy.TextFrame).CopyValuesFrom(ModelOf<TextFrameModel>(TextFrame));
            ModelOf<TextFrameModel>(copy.TextFrame2).CopyValuesFrom(ModelOf<TextFrameModel>(TextFrame2));
            copy.Text = Text;
            return copy;
        }

        internal bool IsInside(ShapeModel group)
        {
            return Group != null && (Group == group || Group.IsInside(group));
        }

        internal SlideModel Slide
        {
            get { return Owner.Slide; }
        }

        public TextFrame TextFrame { get; private set; }

        public Microsoft.Office.Interop.PowerPoint.TextFrame2 TextFrame2 { get; private set; }

        // A flip turns the shape's horizontal or vertical flip state over.
        public void Flip(MsoFlipCmd FlipCmd)
        {
            string name = FlipCmd == MsoFlipCmd.msoFlipVertical ? "VerticalFlip" : "HorizontalFlip";
            object state;
            Set(name, TryGet(name, out state) && (MsoTriState)state == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue);
        }

        // Renders no content: the picture it writes is one of the shape's size, blank, or filled with the fill colour
        // (kept as BGR, as PowerPoint keeps it) where the fill is visible.
        public void Export(string PathName, PpShapeFormat Filter)
        {
            Shape shape = (Shape)Self;
            using (var picture = new System.Drawing.Bitmap(System.Math.Max(1, (int)shape.Width), System.Math.Max(1, (int)shape.Height)))
            {
                if (shape.Fill.Visible == MsoTriState.msoTrue)
                    using (var graphics = System.Drawing.Graphics.FromImage(picture))
                        graphics.Clear(System.Drawing.ColorTranslator.FromWin32(shape.Fill.ForeColor.RGB));
                picture.Save(PathName, Filter == PpShapeFormat.ppShapeFormatJPG ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        // Like PowerPoint, asking a shape that is in no group for its group fails.
        public Shape ParentGroup
        {
            get
            {
                if (Group == null)
                    throw new System.Runtime.InteropServices.COMException("This member can only be accessed for a group item.");
                return (Shape)Group.Self;
            }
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

        /// <summary>The list this shape stands in: its slide's shapes, or its group's items.</summary>
        internal List<ShapeModel> Siblings
        {
            get { return Group == null ? Owner.Items : Group.Items; }
        }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            List<ShapeModel> list = Siblings;
            int at = list.IndexOf(this);
            list.Remove(this);
            if (ZOrderCmd == MsoZOrderCmd.msoBringToFront)
                at = list.Count;
            else if (ZOrderCmd == MsoZOrderCmd.msoSendToBack)
                at = 0;
            else if (ZOrderCmd == MsoZOrderCmd.msoBringForward)
                at = System.Math.Min(at + 1, list.Count);
            else if (ZOrderCmd == MsoZOrderCmd.msoSendBackward)
                at = System.Math.Max(at - 1, 0);
            list.Insert(at, this);
        }

        public void Copy()
        {
            PowerPointApplication.Of(Slide.Application).CopyShapes(new List<ShapeModel> { this });
        }

        public void Cut()
        {
            Copy();
            Delete();
        }

        public virtual ShapeRange Ungroup()
        {
            throw new System.Runtime.InteropServices.COMException("This member can only be accessed for a group.");
        }

        public void PickupAnimation()
        {
            PowerPointApplication.Of(Slide.Application).PickedAnimation = Slide.TimeLineModel.Main.Effects.Where(e => e.Target == this).ToList();
        }

        // Applying picked-up animation replaces this shape's effects with copies of the picked ones.
        public void ApplyAnimation()
        {
            SequenceModel main = Slide.TimeLineModel.Main;
            main.Effects.RemoveAll(e => e.Target == this);
            foreach (EffectModel effect in PowerPointApplication.Of(Slide.Application).PickedAnimation)
                effect.CopyTo(main, (Shape)Self);
        }

        public MsoTriState HasTextFrame
        {
            get { return Type == MsoShapeType.msoAutoShape || Type == MsoShapeType.msoTextBox ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public void Delete()
        {
            Siblings.Remove(this);
            Owner.Slide.TimeLineModel.Forget(this);
            Owner.Slide.Presentation.Window.Unselect(this);
        }

        public void Select(MsoTriState Replace)
        {
            Owner.Slide.Presentation.Window.Select(new[] { this }, Replace != MsoTriState.msoFalse);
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
            Shapes[0].Slide.Presentation.Window.Select(Shapes, Replace != MsoTriState.msoFalse);
        }

        public void Flip(MsoFlipCmd FlipCmd)
        {
            Shapes.ForEach(s => s.Flip(FlipCmd));
        }

        public ShapeRange Duplicate()
        {
            return Of(Shapes.Select(s => s.Owner.CopyOf(s)).ToList());
        }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            IEnumerable<ShapeModel> inOrder = Shapes.OrderBy(s => s.Siblings.IndexOf(s));
            bool down = ZOrderCmd == MsoZOrderCmd.msoSendToBack || ZOrderCmd == MsoZOrderCmd.msoBringForward;
            foreach (ShapeModel shape in (down ? inOrder.Reverse() : inOrder).ToList())
                shape.ZOrder(ZOrderCmd);
        }

        public void Copy()
        {
            PowerPointApplication.Of(Shapes[0].Slide.Application).CopyShapes(Shapes);
        }

        public void Cut()
        {
            Copy();
            Delete();
        }

        public void ApplyAnimation()
        {
            Shapes.ForEach(s => s.ApplyAnimation());
        }

        // The group takes the place of the topmost of its shapes, which keep their order inside it.
        public Shape Group()
        {
            ShapeList owner = Shapes[0].Owner;
            List<ShapeModel> members = Shapes.OrderBy(s => owner.Items.IndexOf(s)).ToList();
            int at = owner.Items.IndexOf(members[members.Count - 1]) - (members.Count - 1);
            var group = new GroupShapeModel(owner, owner.NextId());
            Create<Shape>(group);
            members.ForEach(s => owner.Items.Remove(s));
            owner.Items.Insert(at, group);
            group.Take(members);
            ((Shape)group.Self).Name = "Group " + (group.Id - 1);
            return (Shape)group.Self;
        }

        public ShapeRange Ungroup()
        {
            return Of(Shapes.SelectMany(s => s is GroupShapeModel ? ((GroupShapeModel)s).Release() : new List<ShapeModel> { s }).ToList());
        }
    }

    public class GroupShapeModel : ShapeModel
    {
        internal readonly List<ShapeModel> Items = new List<ShapeModel>();

        public GroupShapeModel(ShapeList owner, int id) : base(owner, id, MsoShapeType.msoGroup)
        {
        }

        internal void Take(List<ShapeModel> members)
        {
            Items.AddRange(members);
            members.ForEach(s => s.Group = this);
        }

        internal override ShapeModel CopyInto(ShapeList owner)
        {
            var copy = new GroupShapeModel(owner, owner.NextId());
            CopyState(copy);
            copy.Take(Items.Select(s => s.CopyInto(owner)).ToList());
            return copy;
        }

        /// <summary>Puts the items back on the slide in the group's place; the group and its effects go.</summary>
        internal List<ShapeModel> Release()
        {
            List<ShapeModel> list = Siblings;
            int at = list.IndexOf(this);
            Items.ForEach(s => s.Group = Group);
            Delete();
            list.InsertRange(at, Items);
            return Items.ToList();
        }

        IEnumerable<Shape> All
        {
            get { return Items.Select(s => (Shape)s.Self); }
        }

        public GroupShapes GroupItems
        {
            get { return Create<GroupShapes>(new GroupItemList(this)); }
        }

        public override ShapeRange Ungroup()
        {
            return ShapeRangeModel.Of(Release());
        }

        // A group's box is the box around its items; moving it moves them, resizing it scales them.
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
            set
            {
                float left = Left, scale = Width == 0 ? 1 : value / Width;
                foreach (Shape s in All)
                {
                    s.Left = left + (s.Left - left) * scale;
                    s.Width *= scale;
                }
            }
        }

        public float Height
        {
            get { return All.Max(s => s.Top + s.Height) - Top; }
            set
            {
                float top = Top, scale = Height == 0 ? 1 : value / Height;
                foreach (Shape s in All)
                {
                    s.Top = top + (s.Top - top) * scale;
                    s.Height *= scale;
                }
            }
        }
    }

    public class GroupItemList : OfficeObject
    {
        readonly GroupShapeModel group;

        public GroupItemList(GroupShapeModel group)
        {
            this.group = group;
        }

        public int Count
        {
            get { return group.Items.Count; }
        }

        public Shape get__Index(object Index)
        {
            return Item(Index);
        }

        public Shape Item(object Index)
        {
            return (Shape)SlideList.Pick(group.Items, Index, s => s.Name)[0].Self;
        }

        public IEnumerator GetEnumerator()
        {
            return group.Items.Select(s => s.Self).ToList().GetEnumerator();
        }
    }

    /// <summary>A freeform being drawn: its nodes, and the shape over their bounds that ConvertToShape adds.</summary>
    public class FreeformModel : OfficeObject
    {
        readonly ShapeList shapes;
        readonly List<float> xs = new List<float>(), ys = new List<float>();

        public FreeformModel(ShapeList shapes, float x, float y)
        {
            this.shapes = shapes;
            xs.Add(x);
            ys.Add(y);
        }

        public void AddNodes(MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0, float Y2 = 0, float X3 = 0, float Y3 = 0)
        {
            xs.Add(X1);
            ys.Add(Y1);
        }

        public Shape ConvertToShape()
        {
            return shapes.New(MsoShapeType.msoFreeform, "Freeform", xs.Min(), ys.Min(), xs.Max() - xs.Min(), ys.Max() - ys.Min());
        }
    }
}
