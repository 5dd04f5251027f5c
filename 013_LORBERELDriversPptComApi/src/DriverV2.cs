/*
 * Extends the PowerPoint driver so that text, shape and dependency visuals also get tags after
 * they are drawn. Each override runs the base render first. It then fetches the drawn shape from
 * the shared shape cache by the visual's name and writes any tag requests registered for that
 * name. Connectors and lines keep the base behaviour and receive no tags.
 */
using NetOffice.PowerPointApi;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using LORBEREL.Drivers.PptComApi.Renderers;

namespace LORBEREL.Drivers.PptComApi
{
    public class DriverV2 : Driver
    {
        private readonly TagsRequests _tagsRequests;

        public DriverV2(TimelineVisual visual, TagsRequests tagsRequests, Slide slide, ShapesCache shapesCache, string themeBodyFont)
            : base(visual, slide, shapesCache, themeBodyFont)
        {
            _tagsRequests = tagsRequests;
        }

        protected override void RenderTextVisual(TextVisual visual)
        {
            // This must run before the lookup below, because the base render is what puts the text
            // box into the cache.
            base.RenderTextVisual(visual);

            ShapeData textBox = _shapesCache.GetTextBox(visual.Name, visual.FontFamily);
            SetTags(visual, textBox);
        }

        protected override void RenderShapeVisual(ShapeVisual visual)
        {
            base.RenderShapeVisual(visual);

            ShapeData milestoneShape = _shapesCache.GetShape(visual.Name, visual.ShapeType);
            SetTags(visual, milestoneShape
            );
        }

        protected override void RenderDependencyVisual(DependencyVisual visual)
        {
            base.RenderDependencyVisual(visual);
            ShapeData freeform = _shapesCache.GetFreeForm(visual, false);
            SetTags(visual, freeform);
        }

        private void SetTags(Visual visual, ShapeData shapeData)
        {
            // Visuals without a registered request are left untouched.
            if (!_tagsRequests.TryGet(visual.Name, out TagsRequest tags))
            {
                return;
            }

            AddTagsToShape(shapeData, tags);
        }

        private void AddTagsToShape(ShapeData shapeData, TagsRequest tags)
        {
            // The using block releases the Tags wrapper once all requests have been applied.
            using (Tags shapeTags = shapeData.Shape.Tags)
            {
                foreach (TagRequest tag in tags)
                {
                    // A tag that is missing or empty on the shape takes the first branch.
                    string tagValue = shapeTags[tag.TagName];

                    if (string.IsNullOrEmpty(tagValue))
                    {
                        // put tag only if it is not empty:
                        if (!string.IsNullOrEmpty(tag.TagValue))
                            shapeTags.Add(tag.TagName, tag.TagValue);
                    }
                    else if (tagValue != tag.TagValue)
                    {
                        // A differing tag is deleted before the new value is added. For example,
                        // stored "A" with requested "B" ends as "B", while a tag already equal to
                        // the request is left alone.
                        shapeTags.Delete(tag.TagName);
                        shapeTags.Add(tag.TagName, tag.TagValue);
                    }
                }
            }
        }
    }
}
