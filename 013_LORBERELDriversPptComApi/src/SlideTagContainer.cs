/*
 * Lets tag-handling code read, add, overwrite and delete tags on a slide through ITagContainer by
 * passing each call on to the slide's Tags collection.
 */
using NetOffice.PowerPointApi;
using LORBEREL.Common.Utility;

namespace LORBEREL.Drivers.PptComApi
{
    public class SlideTagContainer : ITagContainer
    {
        private readonly Slide _slide;
        public SlideTagContainer(Slide slide)
        {
            _slide = slide;
        }

        public void Add(string tagName, string value)
        {
            _slide.Tags.Add(tagName, value);
        }

        public string this[string tagName]
        {
            get => _slide.Tags[tagName];
            // The setter and Add make the same Tags.Add call, so writing a name that already
            // exists goes through Add as well.
            set => _slide.Tags.Add(tagName, value);//the API does not provide any helper to update a tag.
        }

        public void Delete(string tagName)
        {
            _slide.Tags.Delete(tagName);
        }
    }
}
