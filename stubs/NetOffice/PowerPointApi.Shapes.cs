// Stand-in for NetOffice's PowerPoint object model (NetOffice.PowerPointApi): slides, their shapes and tags, and
// the formats of a shape. PowerPoint is a host program that is not rebuilt: this is an in-memory slide whose shapes
// keep what is set on them (geometry, text, fill, line, shadow, 3-D, tags, z-order, grouping, freeform nodes) and
// give it back; Delete removes a shape. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi.Enums;

namespace NetOffice.PowerPointApi
{
    /// <summary>Named string values kept on a slide or a shape. PowerPoint keeps the names in capitals.</summary>
    public class Tags : COMObject
    {
        private readonly List<KeyValuePair<string, string>> _tags = new List<KeyValuePair<string, string>>();

        public string this[string name]
        {
            get
            {
                var index = IndexOf(name);
                return index < 0 ? string.Empty : _tags[index].Value;
            }
        }

        public int Count => _tags.Count;

        public void Add(string name, string value)
        {
            var tag = new KeyValuePair<string, string>(name.ToUpperInvariant(), value);
            var index = IndexOf(name);
            if (index < 0) _tags.Add(tag);
            else _tags[index] = tag;
        }

        public void Delete(string name)
        {
            var index = IndexOf(name);
            if (index >= 0) _tags.RemoveAt(index);
        }

        public string Name(int index) => _tags[index - 1].Key;

        public string Value(int index) => _tags[index - 1].Value;

        private int IndexOf(string name) => _tags.FindIndex(t => string.Equals(t.Key, name, StringComparison.OrdinalIgnoreCase));
    }

    public class _Slide : COMObject
    {
        public _Slide(ThemeColorScheme themeColorScheme = null)
        {
            ThemeColorScheme = themeColorScheme ?? new ThemeColorScheme();
            Shapes = new Shapes(this);
        }

        public Shapes Shapes { get; }
        public Tags Tags { get; } = new Tags();
        public ThemeColorScheme ThemeColorScheme { get; }
        public string Name { get; set; }
        internal int NextShapeId { get; set; } = 2;
    }

    public class Slide : _Slide
    {
        public Slide(ThemeColorScheme themeColorScheme = null) : base(themeColorScheme)
        {
        }
    }

    /// <summary>A list of shapes: found by position (from 1) or by name, and enumerable.</summary>
    public class ShapeRange : COMObject, IEnumerable
    {
        protected readonly List<Shape> Items;

        internal ShapeRange(List<Shape> items)
        {
            Items = items;
        }

        public int Count => Items.Count;

        public Shape this[object index]
        {
            get
            {
                var shape = index is string name ? Items.FirstOrDefault(s => s.Name == name)
                    : Convert.ToInt32(index) >= 1 && Convert.ToInt32(index) <= Items.Count ? Items[Convert.ToInt32(index) - 1] : null;
                return shape ?? throw new COMException("The item " + index + " was not found in the collection.");
            }
        }

        public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();

        /// <summary>Groups the shapes of the range into a new group shape, in the place of the topmost one.</summary>
        public Shape Group()
        {
            var container = Items[0].Container;
            var slide = Items[0].Slide;
            var position = Items.Max(s => container.IndexOf(s)) - Items.Count + 1;
            var group = new Shape(slide, MsoShapeType.msoGroup, MsoAutoShapeType.msoShapeMixed, "Group");
            foreach (var item in Items)
            {
                container.Remove(item);
                item.Container = group.Children;
                item.Parent = group;
                group.Children.Add(item);
            }
            group.Container = container;
            container.Insert(Math.Max(0, position), group);
            group.FitToChildren();
            return group;
        }
    }

    public class GroupShapes : ShapeRange
    {
        internal GroupShapes(List<Shape> items) : base(items)
        {
        }
    }

    public class Shapes : ShapeRange
    {
        private readonly _Slide _slide;

        internal Shapes(_Slide slide) : base(new List<Shape>())
        {
            _slide = slide;
        }

        internal _Slide Slide => _slide;

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            return Add(new Shape(_slide, MsoShapeType.msoAutoShape, Type, Type.ToString().Replace("msoShape", string.Empty)), Left, Top, Width, Height);
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return Add(new Shape(_slide, MsoShapeType.msoTextBox, MsoAutoShapeType.msoShapeRectangle, "TextBox"), Left, Top, Width, Height);
        }

        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
        {
            var line = Add(new Shape(_slide, MsoShapeType.msoLine, MsoAutoShapeType.msoShapeNotPrimitive, "Straight Connector"),
                Math.Min(BeginX, EndX), Math.Min(BeginY, EndY), Math.Abs(EndX - BeginX), Math.Abs(EndY - BeginY));
            line.HorizontalFlip = EndX < BeginX ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            line.VerticalFlip = EndY < BeginY ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            return line;
        }

        public Shape AddConnector(MsoConnectorType Type, float BeginX, float BeginY, float EndX, float EndY)
        {
            return AddLine(BeginX, BeginY, EndX, EndY);
        }

        public FreeformBuilder BuildFreeform(MsoEditingType EditingType, float X1, float Y1)
        {
            return new FreeformBuilder(this, X1, Y1);
        }

        /// <summary>The shapes at the given positions or with the given names (one, or an array).</summary>
        public ShapeRange Range(object Index)
        {
            var keys = Index is Array array ? array.Cast<object>() : new[] { Index };
            return new ShapeRange(keys.Select(k => this[k]).ToList());
        }

        internal Shape Add(Shape shape, float left, float top, float width, float height)
        {
            shape.Container = Items;
            Items.Add(shape);
            shape.SetBounds(left, top, width, height);
            return shape;
        }
    }

    public class FreeformBuilder : COMObject
    {
        private readonly Shapes _shapes;
        private readonly List<(float x, float y)> _nodes = new List<(float x, float y)>();

        internal FreeformBuilder(Shapes shapes, float x, float y)
        {
            _shapes = shapes;
            _nodes.Add((x, y));
        }

        /// <summary>
        /// A line segment adds its end node; a curve adds its control points and its end (with two points given,
        /// the second is the end and its own last control point).
        /// </summary>
        public void AddNodes(MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1,
            object X2 = null, object Y2 = null, object X3 = null, object Y3 = null)
        {
            _nodes.Add((X1, Y1));
            if (SegmentType != MsoSegmentType.msoSegmentCurve || X2 == null)
                return;
            var second = (Convert.ToSingle(X2), Convert.ToSingle(Y2));
            _nodes.Add(second);
            _nodes.Add(X3 == null ? second : (Convert.ToSingle(X3), Convert.ToSingle(Y3)));
        }

        public Shape ConvertToShape()
        {
            var shape = new Shape(_shapes.Slide, MsoShapeType.msoFreeform, MsoAutoShapeType.msoShapeNotPrimitive, "Freeform");
            shape.Nodes.Points.AddRange(_nodes);
            var left = _nodes.Min(n => n.x);
            var top = _nodes.Min(n => n.y);
            return _shapes.Add(shape, left, top, _nodes.Max(n => n.x) - left, _nodes.Max(n => n.y) - top);
        }
    }

    public class ShapeNodes : COMObject
    {
        internal List<(float x, float y)> Points { get; } = new List<(float x, float y)>();

        public int Count => Points.Count;
    }

    /// <summary>The adjustment values of an auto shape (from 1).</summary>
    public class Adjustments : COMObject
    {
        private readonly float[] _values;

        internal Adjustments(float[] values)
        {
            _values = values;
        }

        public int Count => _values.Length;

        public float this[int index]
        {
            get => _values[index - 1];
            set => _values[index - 1] = value;
        }
    }

    public class Hyperlink : COMObject
    {
        public string Address { get; set; } = string.Empty;
        public string SubAddress { get; set; } = string.Empty;
    }

    public class ActionSetting : COMObject
    {
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    public class ActionSettings : COMObject
    {
        private readonly Dictionary<PpMouseActivation, ActionSetting> _settings = new Dictionary<PpMouseActivation, ActionSetting>
        {
            { PpMouseActivation.ppMouseClick, new ActionSetting() }, { PpMouseActivation.ppMouseOver, new ActionSetting() }
        };

        public ActionSetting this[PpMouseActivation index] => _settings[index];
    }

    /// <summary>PowerPoint's own font object; nothing of it is called.</summary>
    public class Font : COMObject
    {
    }

    public class TextRange : COMObject
    {
        private readonly TextBody _body;

        internal TextRange(TextBody body, ActionSettings actionSettings)
        {
            _body = body;
            ActionSettings = actionSettings;
        }

        public string Text
        {
            get => _body.Text;
            set => _body.Text = value;
        }

        public ActionSettings ActionSettings { get; }
    }

    public class TextFrame : COMObject
    {
        private readonly TextBody _body;

        internal TextFrame(TextBody body, ActionSettings actionSettings)
        {
            _body = body;
            TextRange = new TextRange(body, actionSettings);
        }

        public float MarginLeft { get => _body.MarginLeft; set => _body.MarginLeft = value; }
        public float MarginRight { get => _body.MarginRight; set => _body.MarginRight = value; }
        public float MarginTop { get => _body.MarginTop; set => _body.MarginTop = value; }
        public float MarginBottom { get => _body.MarginBottom; set => _body.MarginBottom = value; }
        public MsoVerticalAnchor VerticalAnchor { get => _body.VerticalAnchor; set => _body.VerticalAnchor = value; }
        public TextRange TextRange { get; }
    }

    public class TextFrame2 : COMObject
    {
        private readonly TextBody _body;

        internal TextFrame2(TextBody body, Func<ThemeColorScheme> scheme)
        {
            _body = body;
            TextRange = new TextRange2(body, scheme);
        }

        public float MarginLeft { get => _body.MarginLeft; set => _body.MarginLeft = value; }
        public float MarginRight { get => _body.MarginRight; set => _body.MarginRight = value; }
        public float MarginTop { get => _body.MarginTop; set => _body.MarginTop = value; }
        public float MarginBottom { get => _body.MarginBottom; set => _body.MarginBottom = value; }
        public MsoAutoSize AutoSize { get => _body.AutoSize; set => _body.AutoSize = value; }
        public MsoTriState WordWrap { get => _body.WordWrap; set => _body.WordWrap = value; }
        public MsoHorizontalAnchor HorizontalAnchor { get => _body.HorizontalAnchor; set => _body.HorizontalAnchor = value; }
        public MsoVerticalAnchor VerticalAnchor { get => _body.VerticalAnchor; set => _body.VerticalAnchor = value; }
        public TextRange2 TextRange { get; }
    }

    public class FillFormat : OfficeApi.FillFormat
    {
        internal FillFormat(Func<ThemeColorScheme> scheme, bool visible, MsoThemeColorIndex foreTheme)
            : base(scheme, visible, foreTheme)
        {
        }
    }

    public class LineFormat : COMObject
    {
        internal LineFormat(Func<ThemeColorScheme> scheme, bool visible)
        {
            Visible = visible ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            ForeColor = new ColorFormat(scheme, 0, MsoThemeColorIndex.msoThemeColorAccent1);
            BackColor = new ColorFormat(scheme, 0xFFFFFF);
        }

        public float Weight { get; set; } = 0.75f;
        public MsoLineStyle Style { get; set; } = MsoLineStyle.msoLineSingle;
        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;
        public float Transparency { get; set; }
        public ColorFormat ForeColor { get; }
        public ColorFormat BackColor { get; }
        public MsoTriState Visible { get; set; }
        public MsoArrowheadStyle BeginArrowheadStyle { get; set; } = MsoArrowheadStyle.msoArrowheadNone;
        public MsoArrowheadStyle EndArrowheadStyle { get; set; } = MsoArrowheadStyle.msoArrowheadNone;
        public MsoArrowheadLength EndArrowheadLength { get; set; } = MsoArrowheadLength.msoArrowheadLengthMedium;
        public MsoArrowheadWidth EndArrowheadWidth { get; set; } = MsoArrowheadWidth.msoArrowheadWidthMedium;
    }

    public class ShadowFormat : COMObject
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public float Transparency { get; set; }
        public float Blur { get; set; }
        public float Size { get; set; } = 100;
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public MsoTriState RotateWithShape { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Obscured { get; set; } = MsoTriState.msoFalse;
    }

    public class ThreeDFormat : COMObject
    {
        internal ThreeDFormat(Func<ThemeColorScheme> scheme)
        {
            ContourColor = new ColorFormat(scheme, 0);
        }

        public MsoBevelType BevelTopType { get; set; } = MsoBevelType.msoBevelNone;
        public MsoLightRigType PresetLighting { get; set; } = MsoLightRigType.msoLightRigThreePoint;
        public MsoPresetMaterial PresetMaterial { get; set; } = MsoPresetMaterial.msoMaterialWarmMatte;
        public float BevelTopInset { get; set; } = 6;
        public float BevelTopDepth { get; set; } = 6;
        public float LightAngle { get; set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public float ContourWidth { get; set; }
        public ColorFormat ContourColor { get; }
    }

    /// <summary>A shape of a slide (or of a group) with everything set on it.</summary>
    public class Shape : COMObject
    {
        private static readonly Dictionary<MsoAutoShapeType, float[]> DefaultAdjustments = new Dictionary<MsoAutoShapeType, float[]>
        {
            { MsoAutoShapeType.msoShapeRoundedRectangle, new[] { 0.16667f } },
            { MsoAutoShapeType.msoShapeParallelogram, new[] { 0.25f } },
            { MsoAutoShapeType.msoShapeIsoscelesTriangle, new[] { 0.5f } },
            { MsoAutoShapeType.msoShapeCross, new[] { 0.25f } },
            { MsoAutoShapeType.msoShapeRightArrow, new[] { 0.5f, 0.5f } },
            { MsoAutoShapeType.msoShapeUpArrow, new[] { 0.5f, 0.5f } },
            { MsoAutoShapeType.msoShapeDownArrow, new[] { 0.5f, 0.5f } },
            { MsoAutoShapeType.msoShapeLeftRightArrow, new[] { 0.5f, 0.5f } },
            { MsoAutoShapeType.msoShapePentagon, new[] { 0.5f } },
            { MsoAutoShapeType.msoShapeChevron, new[] { 0.5f } },
            { MsoAutoShapeType.msoShape5pointStar, new[] { 0.19098f } },
            { MsoAutoShapeType.msoShape8pointStar, new[] { 0.38f } },
            { MsoAutoShapeType.msoShapeWave, new[] { 0.125f, 0f } },
            { MsoAutoShapeType.msoShapeRound2SameRectangle, new[] { 0.16667f, 0f } },
            { MsoAutoShapeType.msoShapeRound2DiagRectangle, new[] { 0.16667f, 0f } },
            { MsoAutoShapeType.msoShapeSnip2DiagRectangle, new[] { 0f, 0.16667f } },
            { MsoAutoShapeType.msoShapeTear, new[] { 1f } },
        };

        private readonly ActionSettings _actionSettings = new ActionSettings();
        private readonly TextBody _text;
        private readonly float[] _adjustments;
        private float _left, _top;

        internal Shape(_Slide slide, MsoShapeType type, MsoAutoShapeType autoShapeType, string baseName)
        {
            Slide = slide;
            Type = type;
            AutoShapeType = autoShapeType;
            Id = slide.NextShapeId++;
            Name = baseName + " " + (Id - 1);
            Func<ThemeColorScheme> scheme = () => slide.ThemeColorScheme;
            var isAutoShape = type == MsoShapeType.msoAutoShape;
            _text = new TextBody(scheme, "Calibri", 18, isAutoShape ? MsoThemeColorIndex.msoThemeColorLight1 : MsoThemeColorIndex.msoThemeColorDark1)
            {
                AutoSize = type == MsoShapeType.msoTextBox ? MsoAutoSize.msoAutoSizeShapeToFitText : MsoAutoSize.msoAutoSizeNone,
                WordWrap = MsoTriState.msoTrue,
                VerticalAnchor = isAutoShape ? MsoVerticalAnchor.msoAnchorMiddle : MsoVerticalAnchor.msoAnchorTop,
                AvailableWidth = () => Width - _text.MarginLeft - _text.MarginRight
            };
            TextFrame = new TextFrame(_text, _actionSettings);
            TextFrame2 = new TextFrame2(_text, scheme);
            Fill = new FillFormat(scheme, isAutoShape, MsoThemeColorIndex.msoThemeColorAccent1);
            Line = new LineFormat(scheme, type != MsoShapeType.msoTextBox);
            ThreeD = new ThreeDFormat(scheme);
            _adjustments = DefaultAdjustments.TryGetValue(autoShapeType, out var values) ? (float[])values.Clone() : new float[0];
        }

        internal _Slide Slide { get; }
        internal List<Shape> Container { get; set; }
        internal Shape Parent { get; set; }
        internal List<Shape> Children { get; } = new List<Shape>();

        public int Id { get; }
        public string Name { get; set; }
        public MsoShapeType Type { get; }
        public MsoAutoShapeType AutoShapeType { get; }

        public float Left
        {
            get => _left;
            set => Move(value - _left, 0);
        }

        public float Top
        {
            get => _top;
            set => Move(0, value - _top);
        }

        public float Width { get; set; }
        public float Height { get; set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public float Rotation { get; set; }
        public MsoTriState HorizontalFlip { get; internal set; } = MsoTriState.msoFalse;
        public MsoTriState VerticalFlip { get; internal set; } = MsoTriState.msoFalse;
        public MsoTriState Locked { get; set; } = MsoTriState.msoFalse;

        public Adjustments Adjustments => new Adjustments(_adjustments);
        public TextFrame TextFrame { get; }
        public TextFrame2 TextFrame2 { get; }
        public FillFormat Fill { get; }
        public LineFormat Line { get; }
        public ShadowFormat Shadow { get; } = new ShadowFormat();
        public ThreeDFormat ThreeD { get; }
        public ReflectionFormat Reflection { get; } = new ReflectionFormat();
        public Tags Tags { get; } = new Tags();
        public ShapeNodes Nodes { get; } = new ShapeNodes();

        /// <summary>The nodes of a freeform as a 2-D array from 1: [node, 1] is x, [node, 2] is y.</summary>
        public object Vertices
        {
            get
            {
                var vertices = Array.CreateInstance(typeof(float), new[] { Nodes.Count, 2 }, new[] { 1, 1 });
                for (var i = 0; i < Nodes.Count; i++)
                {
                    vertices.SetValue(Nodes.Points[i].x, i + 1, 1);
                    vertices.SetValue(Nodes.Points[i].y, i + 1, 2);
                }
                return vertices;
            }
        }

        public GroupShapes GroupItems
        {
            get
            {
                if (Type != MsoShapeType.msoGroup)
                    throw new COMException("Shape.GroupItems: " + Name + " is not a group.");
                return new GroupShapes(Children);
            }
        }

        public Shape ParentGroup => Parent ?? throw new COMException("Shape.ParentGroup: " + Name + " is not in a group.");

        /// <summary>Its place in the drawing order of its slide or group, from 1 (the back).</summary>
        public int ZOrderPosition => Container.IndexOf(this) + 1;

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            var index = Container.IndexOf(this);
            Container.RemoveAt(index);
            switch (ZOrderCmd)
            {
                case MsoZOrderCmd.msoBringToFront: index = Container.Count; break;
                case MsoZOrderCmd.msoSendToBack: index = 0; break;
                case MsoZOrderCmd.msoBringForward: index = Math.Min(index + 1, Container.Count); break;
                case MsoZOrderCmd.msoSendBackward: index = Math.Max(index - 1, 0); break;
            }
            Container.Insert(index, this);
        }

        public void Flip(MsoFlipCmd FlipCmd)
        {
            if (FlipCmd == MsoFlipCmd.msoFlipHorizontal)
                HorizontalFlip = HorizontalFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
            else
                VerticalFlip = VerticalFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
        }

        /// <summary>Puts the shapes of a group back in its place on the slide and removes the group.</summary>
        public ShapeRange Ungroup()
        {
            var items = GroupItems.Cast<Shape>().ToList();
            var index = Container.IndexOf(this);
            Container.RemoveAt(index);
            foreach (var item in items)
            {
                item.Container = Container;
                item.Parent = Parent;
                Container.Insert(index++, item);
            }
            Children.Clear();
            return new ShapeRange(items);
        }

        public void Delete()
        {
            if (Container == null || !Container.Remove(this))
                throw new COMException("Shape.Delete: the shape was already deleted.");
            Container = null;
        }

        internal void SetBounds(float left, float top, float width, float height)
        {
            _left = left;
            _top = top;
            Width = width;
            Height = height;
        }

        internal void FitToChildren()
        {
            var left = Children.Min(c => c.Left);
            var top = Children.Min(c => c.Top);
            SetBounds(left, top, Children.Max(c => c.Left + c.Width) - left, Children.Max(c => c.Top + c.Height) - top);
        }

        private void Move(float dx, float dy)
        {
            _left += dx;
            _top += dy;
            for (var i = 0; i < Nodes.Points.Count; i++)
                Nodes.Points[i] = (Nodes.Points[i].x + dx, Nodes.Points[i].y + dy);
            foreach (var child in Children)
                child.Move(dx, dy);
        }
    }
}
