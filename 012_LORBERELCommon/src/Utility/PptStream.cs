using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LORBEREL.Common.Utility
{
   /// <summary>
   /// An implementation of <see cref="Stream" /> that stores streamed data inside tags of a presentation.
   /// </summary>
   public class PptStream : Stream
   {
      #region Constants

      /// <summary>
      /// The maximum length of content that can be stored inside one tag.
      /// </summary>
      public const int MaxBufferTagLength = 1000 * 1000;

      /// <summary>
      /// The name of the tag containing information about the stream.
      /// </summary>
      private const string MasterTagName = "__master";

      /// <summary>
      /// The format for names of tags containing stream content.
      /// </summary>
      private const string BufferTagFormat = "__part_{0}";

      /// <summary>
      /// The character to separate tag names in the master tag.
      /// </summary>
      private const char TagNameSeparator = ';';

      #endregion

      #region Fields

      /// <summary>
      /// Indicates whether the base stream is initialized or not.
      /// </summary>
      private bool _baseStreamInitialized;

      /// <summary>
      /// Indicates whether this stream has written its tags yet; the first write replaces what the slide held.
      /// </summary>
      private bool _tagsWritten;

      /// <summary>
      /// The list containing names of buffer tags.
      /// </summary>
      private List<string> _bufferTagNames;

      /// <summary>
      /// The class that implements the <see cref="ITagContainer" />.
      /// </summary>
      private ITagContainer _tagContainer;

      /// <summary>
      /// The underlying memory stream.
      /// </summary>
      private MemoryStream _baseStream;

      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="PptStream" /> class.
      /// </summary>
      /// <param name="tagContainer">The tag container.</param>
      /// <exception cref="System.ArgumentNullException">tagContainer</exception>
      public PptStream(ITagContainer tagContainer)
      {
         if (tagContainer == null)
         {
            throw new ArgumentNullException("tagContainer");
         }

         _tagContainer = tagContainer;
         _baseStream = new MemoryStream();
         InitializeBufferTagNames();
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets a value that determines whether the current stream can read.
      /// </summary>
      /// <returns>true if the stream supports reading; otherwise, false.</returns>
      public override bool CanRead
      {
         get { return _baseStream.CanRead; }
      }

      /// <summary>
      /// When overridden in a derived class, gets a value indicating whether the current stream supports seeking.
      /// </summary>
      /// <returns>true if the stream supports seeking; otherwise, false.</returns>
      public override bool CanSeek
      {
         get { return _baseStream.CanSeek; }
      }

      /// <summary>
      /// When overridden in a derived class, gets a value indicating whether the current stream supports writing.
      /// </summary>
      /// <returns>true if the stream supports writing; otherwise, false.</returns>
      public override bool CanWrite
      {
         get { return _baseStream.CanWrite; }
      }

      /// <summary>
      /// When overridden in a derived class, gets the length in bytes of the stream.
      /// </summary>
      /// <returns>A long value representing the length of the stream in bytes.</returns>
      public override long Length
      {
         get { return _baseStream.Length; }
      }

      /// <summary>
      /// When overridden in a derived class, gets or sets the position within the current stream.
      /// </summary>
      /// <returns>The current position within the stream.</returns>
      public override long Position
      {
         get { return _baseStream.Position; }
         set { _baseStream.Position = value; }
      }

      /// <summary>
      /// Gets the number of tags created.
      /// </summary>
      public int CreatedTags => _bufferTagNames.Count;

      #endregion

      #region Methods

      /// <summary>
      /// Releases the unmanaged resources used by the <see cref="T:System.IO.Stream" /> and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && _baseStream != null)
         {
            _baseStream.Dispose();
         }

         _tagContainer = null;
         _bufferTagNames = null;
         _baseStream = null;
         _baseStreamInitialized = false;

         GC.Collect();
         base.Dispose(disposing);
      }

      /// <summary>
      /// When overridden in a derived class, clears all buffers for this stream and causes any buffered data to be written to the underlying device.
      /// </summary>
      public override void Flush()
      {
         string content = GetString(GetWrittenBytes());

         if (!string.IsNullOrEmpty(content))
         {
            WriteContentToTags(content);
         }

         ResetBaseStream();
      }

      /// <summary>
      /// Updates the master tag.
      /// </summary>
      private void UpdateMasterTag()
      {
         _tagContainer.Add(MasterTagName, string.Join(TagNameSeparator.ToString(CultureInfo.InvariantCulture), _bufferTagNames.ToArray()));
      }

      /// <summary>
      /// Gets the bytes written into the underlying stream.
      /// </summary>
      /// <returns>The bytes written into the underlying stream..</returns>
      private byte[] GetWrittenBytes()
      {
         byte[] buffer = new byte[_baseStream.Length];
         _baseStream.Position = 0;
         _baseStream.Read(buffer, 0, buffer.Length);
         return buffer;
      }

      /// <summary>
      /// Writes the content given into the tags.
      /// </summary>
      /// <param name="content">The content to write.</param>
      private void WriteContentToTags(string content)
      {
         if (!_tagsWritten)
         {
            _bufferTagNames.Clear();
            _tagsWritten = true;
         }

         if (content.Length <= MaxBufferTagLength)
         {
            AddBufferTagToSlide(content, _bufferTagNames.Count);
            return;
         }

         IEnumerable<string> chunks = SplitIntoChunks(content, MaxBufferTagLength);
         int index = _bufferTagNames.Count;

         foreach (string chunk in chunks)
         {
            AddBufferTagToSlide(chunk, index);
            index++;
         }
      }

      /// <summary>
      /// Adds a new buffer tag to the slide given.
      /// </summary>
      /// <param name="content">The content to store.</param>
      /// <param name="index">The index of tag being created.</param>
      private void AddBufferTagToSlide(string content, int index)
      {
         string tagName = string.Format(BufferTagFormat, index);
         _tagContainer.Add(tagName, content);
         _bufferTagNames.Add(tagName);
         UpdateMasterTag();
      }

      /// <summary>
      /// Generates the chunks out of the given <paramref name="text" />.
      /// </summary>
      /// <param name="text">The text.</param>
      /// <param name="chunkSize">Size of the chunk.</param>
      /// <returns>The chunks of text.</returns>
      private IEnumerable<string> SplitIntoChunks(string text, int chunkSize)
      {
         int offset = 0;
         while (offset < text.Length)
         {
            int size = Math.Min(chunkSize, text.Length - offset);
            yield return text.Substring(offset, size);
            offset += size;
         }
      }

      /// <summary>
      /// When overridden in a derived class, sets the position within the current stream.
      /// </summary>
      /// <param name="offset">A byte offset relative to the origin parameter.</param>
      /// <param name="origin">A value of type <see cref="T:System.IO.SeekOrigin" /> indicating the reference point used to obtain the new position.</param>
      /// <returns>The new position within the current stream.</returns>
      public override long Seek(long offset, SeekOrigin origin)
      {
         return _baseStream.Seek(offset, origin);
      }

      /// <summary>
      /// When overridden in a derived class, sets the length of the current stream.
      /// </summary>
      /// <param name="value">The desired length of the current stream in bytes.</param>
      public override void SetLength(long value)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// When overridden in a derived class, reads a sequence of bytes from the current stream and advances the position within the stream by the number of bytes read.
      /// </summary>
      /// <param name="buffer">An array of bytes. When this method returns, the buffer contains the specified byte array with the values between offset and (offset + count - 1) replaced by the bytes read from the current source.</param>
      /// <param name="offset">The zero-based byte offset in buffer at which to begin storing the data read from the current stream.</param>
      /// <param name="count">The maximum number of bytes to be read from the current stream.</param>
      /// <returns>
      /// The total number of bytes read into the buffer. This can be less than the number of bytes requested if that many bytes are not currently available, or zero (0) if the end of the stream has been reached.
      /// </returns>
      public override int Read(byte[] buffer, int offset, int count)
      {
         // reinitialize bugger tag name list to get possibly updated content
         InitializeBufferTagNames();

         return ReadBufferFromTags(buffer, offset, count);
      }

      /// <summary>
      /// Writes the string to base stream.
      /// </summary>
      /// <param name="str">The string.</param>
      private void WriteStringToBaseStream(string str)
      {
         byte[] buffer = Convert.FromBase64String(str);
         _baseStream.Write(buffer, 0, buffer.Length);
      }

      /// <summary>
      /// Gets the string from the bytes.
      /// </summary>
      /// <param name="bytes">The bytes.</param>
      /// <returns>
      /// The string.
      /// </returns>
      private static string GetString(byte[] bytes)
      {
         return Convert.ToBase64String(bytes);
      }

      /// <summary>
      /// Reads the buffer from buffer tags.
      /// </summary>
      /// <param name="buffer">An array of bytes. When this method returns, the buffer contains the specified byte array with the values between offset and (offset + count - 1) replaced by the bytes read from the current source.</param>
      /// <param name="offset">The zero-based byte offset in buffer at which to begin storing the data read from the current stream.</param>
      /// <param name="count">The maximum number of bytes to be read from the current stream.</param>
      /// <returns>
      /// The total number of bytes read into the buffer. This can be less than the number of bytes requested if that many bytes are not currently available, or zero (0) if the end of the stream has been reached.
      /// </returns>
      private int ReadBufferFromTags(byte[] buffer, int offset, int count)
      {
         if (!_baseStreamInitialized)
         {
            InitializeBaseStreamFromTags();
         }

         if (_baseStream.Length == 0)
         {
            return 0;
         }

         return _baseStream.Read(buffer, offset, count);
      }

      /// <summary>
      /// Initializes the base stream from tags.
      /// </summary>
      private void InitializeBaseStreamFromTags()
      {
         ResetBaseStream();

         if (_bufferTagNames.Count == 0)
         {
            return;
         }

         StringBuilder builder = new StringBuilder();
         foreach (string bufferTagName in _bufferTagNames)
         {
            string content = _tagContainer[bufferTagName];

            if (!string.IsNullOrEmpty(content))
            {
               builder.Append(content);
            }
         }

         if (builder.Length > 0)
         {
            WriteStringToBaseStream(builder.ToString());
            Seek(0, SeekOrigin.Begin);
         }

         _baseStreamInitialized = true;
      }

      /// <summary>
      /// Resets the base stream.
      /// </summary>
      private void ResetBaseStream()
      {
         _baseStream.Position = 0;
         _baseStream.SetLength(0);
      }

      /// <summary>
      /// When overridden in a derived class, writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
      /// </summary>
      /// <param name="buffer">An array of bytes. This method copies count bytes from buffer to the current stream.</param>
      /// <param name="offset">The zero-based byte offset in buffer at which to begin copying bytes to the current stream.</param>
      /// <param name="count">The number of bytes to be written to the current stream.</param>
      public override void Write(byte[] buffer, int offset, int count)
      {
         if (buffer == null)
         {
            throw new ArgumentNullException("buffer");
         }

         _baseStream.Write(buffer, offset, count);
      }

      /// <summary>
      /// Completely remooves 
      /// </summary>
      public void Cleanup()
      {
         InitializeBufferTagNames();
         foreach (string tagName in _bufferTagNames)
         {
            _tagContainer.Delete(tagName);
         }

         _bufferTagNames.Clear();
         _tagContainer.Delete(MasterTagName);

         ResetBaseStream();
      }

      /// <summary>
      /// Initializes the list of buffer tag names.
      /// </summary>
      private void InitializeBufferTagNames()
      {
         string masterTagContent = _tagContainer[MasterTagName];
         _bufferTagNames = new List<string>();

         if (string.IsNullOrEmpty(masterTagContent))
         {
            return;
         }

         _bufferTagNames.AddRange(masterTagContent.Split(new[] { TagNameSeparator }));
      }

      #endregion
   }
}
