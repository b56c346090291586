/*
 * Tests the text device behind the factory's creation call. Open attaches a reader or a writer to
 * a Text according to the requested mode. Close disposes it and marks the Text closed. A Text
 * already marked closed is left alone.
 */
using System.IO;
using Borland.Delphi;
using Xunit;

namespace UserControl.Tests
{
    public class TextDeviceTests
    {
        /// <summary>
        /// These mode values are compared with Text.Mode, and Close is expected to leave fmClosed
        /// there.
        /// </summary>
        private const ushort fmClosed = 0xD7B0;
        private const ushort fmInput = 0xD7B1;
        private const ushort fmOutput = 0xD7B2;
        private const ushort fmInOut = 0xD7B3;

        /// <summary>
        /// One device, built once through the meta factory and shared by every test in the class.
        /// </summary>
        private static readonly ITextDeviceFactory Device = (ITextDeviceFactory)
            TextDeviceFactory.MetaTextDeviceFactory.Instance.__n44d8890f883820620ec58307();

        private static Text FileWith(string content, ushort mode)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return new Text { Filename = path, Mode = mode };
        }

        [Fact]
        public void InputReadsTheLinesAndCloseClosesTheStream()
        {
            Text t = FileWith("first\r\nsecond\r\n", fmInput);
            Assert.Equal(0, Device.Open(t, fmInput));
            Assert.Null(t.Writer);
            StreamReader reader = (StreamReader)t.Reader;
            Assert.Equal("first", reader.ReadLine());
            Assert.Equal("second", reader.ReadLine());

            Assert.Equal(0, Device.Close(t));
            // Closing disposes the underlying stream, so the reader can no longer read.
            Assert.False(reader.BaseStream.CanRead);
            Assert.Null(t.Reader);
            Assert.Equal(fmClosed, t.Mode);
        }

        [Theory]
        [InlineData(fmOutput, "new")]
        [InlineData(fmInOut, "oldnew")]
        public void OutputOverwritesAndInOutAppends(ushort mode, string expected)
        {
            // The file starts as "old" and Open replaces the mode, so fmOutput truncates the file
            // to "new" while fmInOut appends to give "oldnew".
            Text t = FileWith("old", fmInput);
            Device.Open(t, mode);
            Assert.Null(t.Reader);
            Assert.Equal(mode, t.Mode);
            t.Writer.Write("new");
            Device.Close(t);
            Assert.Equal(expected, File.ReadAllText(t.Filename));
        }

        [Fact]
        public void AClosedTextIsLeftUnopened()
        {
            Text t = FileWith("old", fmClosed);
            // Open reports success yet attaches nothing when the Text's mode is already fmClosed.
            Assert.Equal(0, Device.Open(t, fmInput));
            Assert.Null(t.Reader);
            Assert.Null(t.Writer);
            Assert.Equal(fmClosed, t.Mode);
        }
    }
}
