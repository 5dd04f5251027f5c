/*
 * Keeps an in-memory index of one slide's marked PowerPoint shapes, so drawing code can reuse,
 * recreate or create shapes by name and then delete whatever it did not use. Construction
 * snapshots the slide: every shape that is not a group and passes IsBrabetroShape is captured into
 * a ShapeData, filed by shape type into one of four name-keyed dictionaries, duplicates by name
 * are deleted, and locked shapes are unlocked. Callers then request shapes through GetShape,
 * GetTextBox, GetLine and GetFreeForm, each of which returns the cached entry or draws a new one
 * and flags it as in use. Dispose must come last: it deletes every entry still not in use and then
 * releases the COM references held by the remaining entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DataObjects;
using log4net;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using LORBEREL.Common;
using LORBEREL.Common.Utility;
using LORBEREL.Core;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using VisualShapeType = LORBEREL.Common.VisualShapeType;
using Point = LORBEREL.Core.Point;
using Shape = NetOffice.PowerPointApi.Shape;
using Size = LORBEREL.Common.Size;


using System.Reflection;


namespace LORBEREL.Drivers.PptComApi
{
    public class ShapesCache : IDisposable
    {
        /// <summary>
        /// Shared by every instance; receives the duplicate-deletion warnings, locking-support
        /// failures and freeform arrowhead errors.
        /// </summary>
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Builds a new list on each call, in the order shapes, text boxes, lines, freeforms. The
        /// result is a copy, so later additions or deletions in the cache do not show up in a list
        /// already returned.
        /// </summary>
        public IReadOnlyList<ShapeData> AllShapes
        {
            get
            {
                var items = new List<ShapeData>();
                items.AddRange(_shapes.Values);
                items.AddRange(_textBoxes.Values);
                items.AddRange(_lines.Values);
                items.AddRange(_freeForms.Values);
                return items.AsReadOnly();
            }
        }

        private readonly Slide _slide;
        /// <summary>
        /// The four containers are chosen by GetContainer from the shape's type. A name is unique
        /// only within one container, so a line and a text box may share a name.
        /// </summary>
        private readonly Dictionary<string, ShapeData> _shapes = new Dictionary<string, ShapeData>();
        private readonly Dictionary<string, ShapeData> _textBoxes = new Dictionary<string, ShapeData>();
        private readonly Dictionary<string, ShapeData> _lines = new Dictionary<string, ShapeData>();
        private readonly Dictionary<string, ShapeData> _freeForms = new Dictionary<string, ShapeData>();
        /// <summary>
        /// Filled by AddShape when a name is already taken in its container, and emptied by
        /// DeleteDuplicatedBrabetroShapes.
        /// </summary>
        private readonly List<Shape> _duplicatedBrabetroShapes = new List<Shape>();
        private int _shapesCreated;

        /// <summary>
        /// Snapshot runs immediately, so building the cache can already delete duplicate shapes and
        /// unlock shapes on the slide.
        /// </summary>
        public ShapesCache(Slide slide)
        {
            _slide = slide;
            Snapshot();
        }

        private void Snapshot()
        {

            var allShapes = _slide.GetAllShapes();
            foreach (var shape in allShapes)
            {
                // Group containers themselves are never captured.
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    continue;
                }

                // Shapes without the mark never enter the cache, so this class neither reuses nor
                // deletes them.
                if (shape.IsBrabetroShape())
                {
                    var shapeData = CaptureShape(shape, isBrabetroShape: true);
                    AddShape(shapeData);
                }
            }

            // Deletion waits until every shape has been captured; UnlockShapes then walks
            // AllShapes, which by now holds only the first shape of each name per container.
            DeleteDuplicatedBrabetroShapes();
            UnlockShapes();
        }

        /// <summary>
        /// Copies the shape's common properties, then reads type-specific settings. Text boxes get
        /// text, hyperlink and fill; lines and freeforms get their line settings; all other shapes
        /// get fill, border, 3D and shadow. IsTextBox, IsLine and IsFreeForm are tested in that
        /// order, so the first match wins.
        /// </summary>
        private ShapeData CaptureShape(Shape shape, bool isBrabetroShape)
        {
            var shapeData = new ShapeData
            {
                Name = shape.Name,
                AutoShapeType = shape.AutoShapeType,
                ShapeType = shape.Type,
                Shape = shape,
                IsBrabetroShape = isBrabetroShape,
                Position = new Core.Point(shape.Left, shape.Top),
                Size = new Size(shape.Width, shape.Height),
                Visible = shape.Visible,
            };

            if (shapeData.IsTextBox)
            {
                var textFrame = shapeData.CachedTextFrame2;
                // The hyperlink comes from the click action on TextFrame's text range, while the
                // text formatting is read through the TextFrame2 proxies cached on ShapeData.
                var textHyperlink = shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink;
                CaptureTextFrame(shapeData, textFrame);
                CaptureHyperlink(shapeData, textHyperlink);
                CaptureBackgroundColor(shapeData);
            }
            else if (shapeData.IsLine)
            {
                CaptureLine(shapeData);
            }
            else if (shapeData.IsFreeForm)
            {
                CaptureFreeForm(shapeData);
            }
            else
            {
                CaptureBackgroundColor(shapeData);
                CaptureBorder(shapeData);
                Capture3DEffect(shapeData);
            }

            return shapeData;
        }

        private void CaptureTextFrame(ShapeData item, TextFrame2 textFrame)
        {
            var textRange = item.CachedTextRange;
            var font = item.CachedFont;

            // Builds the whole TextFrameSettings inside nested Use calls on the font fill and the
            // paragraph format, so every value is read while both proxies are held. Font and
            // paragraph values are read from the range as a whole, and HasMultipleRuns records
            // whether that range has more than one run.
            font.Fill.Use(fontFill => textRange.ParagraphFormat.Use(paragraphFormat =>
                                                                    {
                                                                        // The text color carries no transparency, unlike
                                                                        // fill and line colors; ThemeColor is stored next to
                                                                        // it.
                                                                        item.TextFrame = new TextFrameSettings
                                                                        {
                                                                            WordWrap = textFrame.WordWrap == MsoTriState.msoTrue,
                                                                            AutoSize = textFrame.AutoSize,
                                                                            HorizontalAnchor = textFrame.HorizontalAnchor,
                                                                            VerticalAnchor = textFrame.VerticalAnchor,
                                                                            TextRange = new TextRangeSettings
                                                                            {
                                                                                Text = textRange.Text,
                                                                                TextColor = (Common.Dom.Color)CaptureTextColor(fontFill),
                                                                                ThemeColor = fontFill.ForeColor.Use(fc => fc.ObjectThemeColor),
                                                                                HasMultipleRuns = TextHasMultipleRuns(textRange),
                                                                                Font = new Common.Dom.FontSettings2
                                                                                {
                                                                                    FontName = font.Name,
                                                                                    FontSize = font.Size,
                                                                                    IsBold = font.Bold == MsoTriState.msoTrue,
                                                                                    IsUnderlined = font.UnderlineStyle != MsoTextUnderlineType.msoNoUnderline,
                                                                                    IsItalic = font.Italic == MsoTriState.msoTrue,
                                                                                },
                                                                                ParagraphFormat = new ParagraphFormat
                                                                                {
                                                                                    BulletType = paragraphFormat.Bullet.Type,
                                                                                    Alignment = paragraphFormat.Alignment.ToHorizontalAlignment(),
                                                                                    FirstLineIndent = paragraphFormat.FirstLineIndent,
                                                                                    LeftIndent = paragraphFormat.LeftIndent,
                                                                                    SpaceBefore = paragraphFormat.SpaceBefore,
                                                                                    SpaceAfter = paragraphFormat.SpaceAfter,
                                                                                },
                                                                            },
                                                                        };
                                                                    }));
        }

        private bool TextHasMultipleRuns(NetOffice.OfficeApi.TextRange2 textRange)
        {
            // A count of 0 or 1 gives false; only two or more runs give true.
            var cnt = textRange.Runs().Count;
            return cnt > 1;
        }

        private void CaptureHyperlink(ShapeData item, Hyperlink textHyperlink)
        {
            var hyperlinkAddress = textHyperlink.Address;
            var hyperlinkSubAddress = textHyperlink.SubAddress;

            // Only non-null parts are copied, so a null address or sub-address leaves whatever
            // item.Hyperlink already holds.
            if (hyperlinkAddress != null)
            {
                item.Hyperlink.Address = hyperlinkAddress;
            }

            if (hyperlinkSubAddress != null)
            {
                item.Hyperlink.SubAddress = hyperlinkSubAddress;
            }
        }

        /// <summary>
        /// Unlike CaptureBorder, the line color carries alpha taken from the line's transparency
        /// through GetColorWithTransparency.
        /// </summary>
        private void CaptureLine(ShapeData shapeData)
        {
            shapeData.Visible = shapeData.Shape.Visible;
            var line = shapeData.CachedLine;

            shapeData.BorderWeightInPoints = line.Weight;
            shapeData.BorderStyle = line.Style;
            shapeData.BorderDashStyle = line.DashStyle;

            var transparency = line.Transparency;
            var oleToColor = line.ForeColor.Use(fc => fc.RGB);
            shapeData.BorderColor = (Common.Dom.Color)GetColorWithTransparency(oleToColor, transparency);
        }

        /// <summary>
        /// Reads exactly the same line settings as CaptureLine; for dependency freeforms the
        /// outline is what is seen, since CreateDependency hides their fill.
        /// </summary>
        private void CaptureFreeForm(ShapeData shapeData)
        {
            shapeData.Visible = shapeData.Shape.Visible;
            var line = shapeData.CachedLine;

            shapeData.BorderWeightInPoints = line.Weight;
            shapeData.BorderStyle = line.Style;
            shapeData.BorderDashStyle = line.DashStyle;

            var transparency = line.Transparency;
            var oleToColor = line.ForeColor.Use(fc => fc.RGB);
            shapeData.BorderColor = (Common.Dom.Color)GetColorWithTransparency(oleToColor, transparency);
        }

        private void Capture3DEffect(ShapeData shapeData)
        {
            // Writes into the ThreeD settings object that ShapeData already holds rather than
            // creating a new one; the reflection type is read through a separate Use on the
            // shape's Reflection proxy.
            var threeDSettings = shapeData.ThreeD;
            var threeD = shapeData.CachedThreeD;

            threeDSettings.BevelTopType = threeD.BevelTopType;
            threeDSettings.PresetLighting = threeD.PresetLighting;
            threeDSettings.PresetMaterial = threeD.PresetMaterial;
            threeDSettings.BevelTopInset = threeD.BevelTopInset;
            threeDSettings.BevelTopDepth = threeD.BevelTopDepth;
            threeDSettings.LightAngle = threeD.LightAngle;
            threeDSettings.ReflectionType = shapeData.Shape.Reflection.Use(r => r.Type);

            var shadow = shapeData.CachedShadow;
            shapeData.ShadowVisible = shadow.Visible.ToBool();
        }

        private void CaptureBorder(ShapeData shapeData)
        {
            var line = shapeData.CachedLine;

            // Only msoTrue counts as visible, so a mixed tri-state is stored as hidden.
            shapeData.IsBorderVisible = line.Visible == MsoTriState.msoTrue;
            shapeData.BorderWeightInPoints = line.Weight; // in points
            shapeData.BorderStyle = line.Style;
            shapeData.BorderDashStyle = line.DashStyle;
            // FromOle yields an opaque color, so the border color never reflects line
            // transparency.
            shapeData.BorderColor = (Common.Dom.Color)ColorTranslator.FromOle(line.ForeColor.Use(fc => fc.RGB));
        }

        private void CaptureBackgroundColor(ShapeData shapeData)
        {
            var fill = shapeData.CachedFill;

            shapeData.BackgroundSettings = new BackgroundColorSettings
            {
                FillType = GetShapeFillFormat(fill),
            };

            // Color and ThemeColor are filled only when IsFillVisible reports true for the
            // computed FillType; otherwise they keep whatever BackgroundColorSettings starts with.
            if (shapeData.BackgroundSettings.IsFillVisible)
            {
                fill.ForeColor.Use(foreColor =>
                                   {
                                       shapeData.BackgroundSettings.Color = (Common.Dom.Color)GetColorWithTransparency(foreColor.RGB, fill.Transparency);
                                       shapeData.BackgroundSettings.ThemeColor = foreColor.ObjectThemeColor;
                                   });
            }
        }

        private static Common.FillType GetShapeFillFormat(FillFormat fill)
        {
            // Gradients, patterns, pictures and textures all map to NoFill, the same as an
            // invisible fill; only a visible solid fill maps to Solid.
            if (fill.Visible != MsoTriState.msoTrue || fill.Type != MsoFillType.msoFillSolid)
            {
                return Common.FillType.NoFill;
            }
            return Common.FillType.Solid;
        }

        private static Color GetColorWithTransparency(int oleColor, float transparency)
        {
            // Office transparency runs from 0 to 1 and is scaled to 0–100 first. Example: 0.25
            // becomes 25, which is in range, so GetAlphaByTransparencyValue gives the alpha; 1.0
            // becomes 100, falls outside the half-open range and keeps alpha 255, as does any
            // negative value. The RGB part always comes from the OLE color.
            var alphaTransparency = transparency * 100;
            byte alpha = 255;
            if (alphaTransparency >= 0 && alphaTransparency < 100)
            {
                alpha = Common.Dom.Color.GetAlphaByTransparencyValue(alphaTransparency);
            }
            var netColor = ColorTranslator.FromOle(oleColor);
            return Color.FromArgb(alpha, netColor);
        }

        private Color CaptureTextColor(NetOffice.OfficeApi.FillFormat fontFill)
        {
            // Uses only the font fill's RGB, so the result always has alpha 255.
            return fontFill.ForeColor.Use(foreColor => ColorTranslator.FromOle(foreColor.RGB));
        }

        private void AddShape(ShapeData shapeData)
        {
            // The first shape with a given name in a container wins; later ones are not cached but
            // queued for deletion, which only DeleteDuplicatedBrabetroShapes carries out.
            var container = GetContainer(shapeData);
            if (container.ContainsKey(shapeData.Name))
            {
                _duplicatedBrabetroShapes.Add(shapeData.Shape);
                return;
            }

            container.Add(shapeData.Name, shapeData);
        }

        private void DeleteShapeData(ShapeData shapeData)
        {
            var container = GetContainer(shapeData);
            // Removes only the cache entry; deleting the PowerPoint shape is the caller's step.
            container.Remove(shapeData.Name);
        }

        private void DeleteDuplicatedBrabetroShapes()
        {
            foreach (var shape in _duplicatedBrabetroShapes)
            {
                Logger.Warn($"Duplicated shape with name: {shape.Name} found and deleted");
                shape.DeleteSafe();
            }
            // Clearing drops the queued references, so a second call does nothing.
            _duplicatedBrabetroShapes.Clear();
        }

        private void UnlockShapes()
        {
            using (new DurationLogger("Unlock shapes if manually locked in PowerPoint"))
            {
                var panelAvailable = PptDriverAvailableFeatures.PptDriverSupportLockingShapes;
                // The flag is nullable: null or true lets unlocking run, and only an explicit
                // false skips it.
                if (panelAvailable != null && PptDriverAvailableFeatures.PptDriverSupportLockingShapes == false)
                {
                    return;
                }

                try
                {
                    foreach (var shapeData in AllShapes)
                    {
                        if (shapeData.Shape.IsLockedShape())
                        {
                            shapeData.Shape.UnlockShape();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The first exception ends the loop, so shapes after the failing one stay
                    // locked, and the failure is passed to SetDriverDoNotSupportLockingShapes.
                    PptDriverAvailableFeatures.SetDriverDoNotSupportLockingShapes();
                    Logger.Fatal(ex.Message, ex);
                    Logger.Warn($"Powerpoint does not support lock/unlock shapes feature.");
                }
            }
        }

        private Dictionary<string, ShapeData> GetContainer(ShapeData shapeData)
        {
            Dictionary<string, ShapeData> container;
            // AddShape and DeleteShapeData both route through here, so an entry is always removed
            // from the dictionary it was added to. msoLine, msoFreeform and msoTextBox have their
            // own dictionaries; every other type lands in _shapes.
            switch (shapeData.ShapeType)
            {
                case MsoShapeType.msoLine:
                    container = _lines;
                    break;
                case MsoShapeType.msoFreeform:
                    container = _freeForms;
                    break;
                case MsoShapeType.msoTextBox:
                    container = _textBoxes;
                    break;
                default:
                    container = _shapes;
                    break;
            }
            return container;
        }

        public ShapeData GetShape(string nameHint, VisualShapeType shapeType)
        {
            var shapeAutoShapeType = shapeType.ToPptShapeByLorberelShapeType();

            // Looks only in _shapes. An entry whose AutoShapeType differs from the requested type
            // is deleted from the slide and recreated under the same name, losing any formatting
            // set on the old shape. Example: a cached rectangle named A requested as RightArrow is
            // replaced by a new rotated arrow named A.
            _shapes.TryGetValue(nameHint, out var result);
            if (result == null)
            {
                result = CreateShape(nameHint, shapeType);
            }
            else if (result.AutoShapeType != shapeAutoShapeType)
            {
                DeleteShapeCore(result);
                result = CreateShape(nameHint, shapeType);
            }

            MarkUsed(result);
            return result;
        }

        private ShapeData CreateShape(string name, VisualShapeType shapeType)
        {
            var shapeAutoShapeType = shapeType.ToPptShapeByLorberelShapeType();
            var slideObj = (_Slide)_slide; // to avoid NetOffice bug
            // New shapes start at (1,1) with zero width and height, and the position and size
            // captured below reflect that.
            var shape = slideObj.Shapes.AddShape(shapeAutoShapeType, 1, 1, 0, 0);
            shape.Name = name;
            // Marked before capture, so the entry's IsBrabetroShape is true from the start.
            shape.MarkAsBrabetroShape();
            ApplyBrabetroTransformations(shape, shapeType);

            _shapesCreated++;
            var shapeData = CaptureShape(shape, true);
            AddShape(shapeData);
            return shapeData;
        }

        private void DeleteShapeCore(ShapeData shapeData)
        {
            // Cached proxies are cleared before the COM shape is deleted, and the cache entry is
            // removed last, using the name still held by shapeData.
            shapeData.ClearCachedProxies();
            PptUtils.DeleteSafe(shapeData.Shape);
            DeleteShapeData(shapeData);
        }

        private void ApplyBrabetroTransformations(Shape shape, VisualShapeType shapeType)
        {
            // in the PowerPoint there is no arrow heads, so we need to rotate existing.
            if (shapeType == VisualShapeType.RightArrow)
            {
                // Rotation is in degrees clockwise: 270 for RightArrow here and 90 for LeftArrow
                // below.
                shape.Rotation = 270;
            }

            if (shapeType == VisualShapeType.LeftArrow)
            {
                shape.Rotation = 90;
            }

            // setting adjustments
            RenderingAdjustments.SetAdjustments(shape, shapeType);
        }

        public ShapeData GetLine(LineVisual lineVisual)
        {
            // An existing line with this name is returned as is; its endpoints are not compared
            // with the visual's, and only a new line takes StartPoint and EndPoint.
            _lines.TryGetValue(lineVisual.Name, out var result);
            if (result == null)
            {
                result = CreateLine(lineVisual);
            }
            MarkUsed(result);
            return result;
        }

        private ShapeData CreateLine(LineVisual visual)
        {
            // Coordinates are narrowed from double to float because AddLine takes single-precision
            // values.
            return CreateLine(visual.Name, (float)visual.StartPoint.X, (float)visual.StartPoint.Y,
                              (float)visual.EndPoint.X, (float)visual.EndPoint.Y);
        }

        public ShapeData GetTextBox(string nameHint, string fontFamily)
        {
            // fontFamily is applied only when the text box is created; a cached box keeps its
            // current font.
            _textBoxes.TryGetValue(nameHint, out var result);
            if (result == null)
            {
                result = CreateTextBox(nameHint, fontFamily);
            }
            MarkUsed(result);
            return result;
        }

        private void MarkUsed(ShapeData shapeData)
        {
            // Entries created or snapshotted here are already marked; this branch stamps the COM
            // shape for any entry whose IsBrabetroShape is still false.
            if (!shapeData.IsBrabetroShape)
            {
                shapeData.Shape.MarkAsBrabetroShape();
                shapeData.IsBrabetroShape = true;
            }
            // IsInUse keeps the entry from being deleted by DeleteUnusedShapes at Dispose.
            shapeData.IsInUse = true;
        }

        private ShapeData CreateLine(Segment segment)
        {
            return CreateLine(segment.Name, (float)segment.Point1.X, (float)segment.Point1.Y,
                              (float)segment.Point2.X, (float)segment.Point2.Y);
        }

        private ShapeData CreateLine(string name, float x1, float y1, float x2, float y2)
        {
            var slideObj = (_Slide)_slide; // to avoid NetOffice bug
            var shape = slideObj.Shapes.AddLine(x1, y1, x2, y2);
            shape.Name = name;
            shape.MarkAsBrabetroShape();
            // Arrowheads at both ends are removed, the outline is made visible and shadow is
            // turned off before capture, so the captured settings reflect these defaults.
            shape.Line.Use(line =>
            {
                line.BeginArrowheadStyle = MsoArrowheadStyle.msoArrowheadNone;
                line.EndArrowheadStyle = MsoArrowheadStyle.msoArrowheadNone;
                line.Visible = MsoTriState.msoTrue;
            });
            shape.Shadow.Use(s => s.Visible = MsoTriState.msoFalse);
            _shapesCreated++;
            var shapeData = CaptureShape(shape, true);
            AddShape(shapeData);
            return shapeData;
        }

        private ShapeData CreateTextBox(string name, string fontFamily)
        {
            Shape result;
            var slideObj = (_Slide)_slide; // to avoid NetOffice bug
            // Starts at (1,1) with zero size, and AutoSize below lets the shape grow to fit its
            // text.
            result = slideObj.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 1, 1, 0, 0);

            _shapesCreated++;
            result.Name = name;

            var textFrame = result.TextFrame;
            // The chained assignment sets all four margins to 0 through TextFrame, while anchor,
            // alignment and font go through TextFrame2.
            textFrame.MarginBottom = textFrame.MarginLeft = textFrame.MarginRight = textFrame.MarginTop = 0;

            var tf = result.TextFrame2;
            var tr = tf.TextRange;
            var pf = tr.ParagraphFormat;

            tf.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
            tf.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
            pf.Alignment = MsoParagraphAlignment.msoAlignCenter;
            tf.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
            tr.Font.Name = fontFamily;

            // Unlike the other creators, the mark is applied after formatting, just before
            // capture.
            result.MarkAsBrabetroShape();
            var shapeData = CaptureShape(result, true);
            AddShape(shapeData);
            return shapeData;
        }

        public ShapeData GetLine(Segment segment)
        {
            // Same reuse rule as GetLine(LineVisual), keyed by the segment's Name.
            _lines.TryGetValue(segment.Name, out var result);
            if (result == null)
            {
                result = CreateLine(segment);
            }
            MarkUsed(result);
            return result;
        }

        /// <summary>
        /// Save freeforms routing points. Needed to easily identify if we need to redraw dependency.
        /// </summary>
        public ShapeData GetFreeForm(DependencyVisual dependencyVisual, bool withDelete)
        {
            _freeForms.TryGetValue(dependencyVisual.Name, out var result);

            // The routing points are computed on every call, even when the cached shape is kept.
            // With withDelete false an existing freeform is always reused; with true it is redrawn
            // only when its vertices no longer match the route.
            var pptRoutePoints = new PptDependencyRoutingAdjustor(dependencyVisual).GetPptRoutingPoints();
            if (result == null)
            {
                result = CreateDependency(dependencyVisual, pptRoutePoints);
            }
            else if (withDelete && !IsSameRouteDependency(result, pptRoutePoints))
            {
                DeleteShapeCore(result);
                result = CreateDependency(dependencyVisual, pptRoutePoints);
            }

            MarkUsed(result);
            return result;
        }

        private ShapeData CreateDependency(DependencyVisual dependencyVisual, List<List<Point>> pptRoutePoints)
        {
            // Order of steps: draw, hide fill, bring to front, name and mark, drop the start
            // arrowhead and shadow, then capture. A failure while setting the arrowhead is only
            // logged, and the shape is still cached.
            var shape = DrawDependencyRoute(pptRoutePoints, dependencyVisual.Radius);
            // remove any fill color (we need only outline color)
            shape.Fill.Use(f => f.Visible = MsoTriState.msoFalse);

            // bring the freeform shape in front of all other shapes
            shape.ZOrder(MsoZOrderCmd.msoBringToFront);

            shape.Name = dependencyVisual.Name;
            shape.MarkAsBrabetroShape();

            // no arrow head at the dependency root
            try
            {
                shape.Line.Use(line =>
                    line.BeginArrowheadStyle = MsoArrowheadStyle.msoArrowheadNone);
            }
            catch (Exception ex)
            {
                Logger.Error(ex); //some times exception is thrown by PowerPoint for unknown reasons
            }

            // disable shadow
            shape.Shadow.Use(s => s.Visible = MsoTriState.msoFalse);

            _shapesCreated++;
            var result = CaptureShape(shape, true);
            AddShape(result);
            return result;
        }

        private Shape DrawDependencyRoute(List<List<Point>> routePoints, double desiredRadius)
        {
            var slideObj = (_Slide)_slide; // to avoid NetOffice bug to convert slide to _Slide interface
            // The first point of the first segment starts the freeform, so routePoints needs at
            // least one segment holding at least one point, otherwise indexing [0][0] throws.
            var bzFreeform = slideObj.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto,
                                                           (float)routePoints[0][0].X, (float)routePoints[0][0].Y);

            // Starts at 1 because segment 0 only supplies the start point; any further points in
            // it are ignored. A segment with two or more points becomes a curve from its first two
            // points; a one-point segment becomes a straight line to that point.
            for (var i = 1; i <= routePoints.Count - 1; i++)
            {
                var points = routePoints[i];
                if (points.Count > 1)
                {
                    var startPoint = points[0];
                    var controlPoint = points[1];

                    bzFreeform.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                                        (float)startPoint.X, (float)startPoint.Y,
                                        (float)controlPoint.X, (float)controlPoint.Y);
                }
                else
                {
                    bzFreeform.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto,
                                        (float)points[0].X, (float)points[0].Y);
                }
            }

            return bzFreeform.ConvertToShape();
        }

        private bool IsSameRouteDependency(ShapeData shapeData, List<List<Point>> pptRoutePoints)
        {
            // Rebuilds the node list the route would give and compares it with the shape's current
            // vertices. Example: route [[A],[B,C],[D]] flattens to A, B, C, C, D, because each
            // multi-point segment has its last point repeated, so the shape must have five nodes,
            // each matching by SafeEquals with argument 4.
            var originalShapePoints = new List<Point>();
            var nodeCount = shapeData.Shape.Nodes.Count;
            // Vertices is a two-dimensional array indexed from 1: column 1 holds x and column 2
            // holds y for each node.
            var vertices = ((object)shapeData.Shape.Vertices) as Array;
            for (var i = 1; i <= nodeCount; ++i)
            {
                var x = (float)vertices.GetValue(i, 1);
                var y = (float)vertices.GetValue(i, 2);
                originalShapePoints.Add(new Point(x, y));
            }

            var currentRoute = new List<Point>();
            foreach (var item in pptRoutePoints)
            {
                foreach (var p in item)
                {
                    currentRoute.Add(p);
                }

                // close to prevent exception IndexOutOfRangeException, index=1
                if (item.Count() > 1)
                {
                    currentRoute.Add(currentRoute[currentRoute.Count() - 1]);
                }
            }


            // A different count means the route changed, so the point comparison is skipped.
            if (currentRoute.Count != nodeCount)
            {
                return false;
            }

            for (var i = 0; i < nodeCount; ++i)
            {
                if (!currentRoute[i].X.SafeEquals(originalShapePoints[i].X, 4)
                    || !currentRoute[i].Y.SafeEquals(originalShapePoints[i].Y, 4))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Must be called after everything is drawn to find and remove shapes that are not in use anymore
        /// </summary>
        public void MarkUnused(string shapeName)
        {
            // Searches AllShapes in the order shapes, text boxes, lines, freeforms and flags only
            // the first entry with that name; an unknown name is ignored. Only Dispose acts on the
            // flag.
            var foundShape = AllShapes.FirstOrDefault(b => b.Name == shapeName);
            if (foundShape == null)
            {
                return;
            }
            foundShape.IsInUse = false;
        }

        public void Dispose()
        {
            // Deletion must come before release, because DeleteShapeCore needs each entry's Shape
            // and ReleaseAllComReferences sets it to null. Every entry whose IsInUse is false here
            // is deleted from the slide, whether it was never requested or was flagged by
            // MarkUnused.
            DeleteUnusedShapes();
            ReleaseAllComReferences();
        }

        private void ReleaseAllComReferences()
        {
            ReleaseComReferencesFromDictionary(_textBoxes);
            ReleaseComReferencesFromDictionary(_shapes);
            ReleaseComReferencesFromDictionary(_lines);
            ReleaseComReferencesFromDictionary(_freeForms);

            _textBoxes.Clear();
            _shapes.Clear();
            _lines.Clear();
            _freeForms.Clear();
        }

        private void ReleaseComReferencesFromDictionary(Dictionary<string, ShapeData> dictionary)
        {
            foreach (var shapeData in dictionary.Values)
            {
                // Entries that are already released, with a null Shape, are skipped.
                if (shapeData.Shape != null)
                {
                    shapeData.ClearCachedProxies();
                    shapeData.Shape.ReleaseObject();
                    shapeData.Shape = null;
                }
            }
        }

        private void DeleteUnusedShapes()
        {
            // Each list is built with ToList before any deletion, because DeleteShapeCore removes
            // entries from the same dictionary, which would break enumeration of a live query.
            var textBoxesToDelete = _textBoxes.Values.Where(b => !b.IsInUse).ToList();
            var shapesToDelete = _shapes.Values.Where(b => !b.IsInUse).ToList();
            var linesToDelete = _lines.Values.Where(b => !b.IsInUse).ToList();
            var freeFormsToDelete = _freeForms.Values.Where(b => !b.IsInUse).ToList();

            textBoxesToDelete.ForEach(DeleteShapeCore);
            shapesToDelete.ForEach(DeleteShapeCore);
            linesToDelete.ForEach(DeleteShapeCore);
            freeFormsToDelete.ForEach(DeleteShapeCore);
        }
    }

    
}
