/*
 * Tests Process's hex helpers: text to space-separated hex and back, bytes to upper-case two-digit
 * hex, and the exceptions thrown for bad input.
 */
using System;
using System.Text;
using Xunit;

namespace VALSALIO.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void TextGoesToHexAndBack()
        {
            Assert.Equal("41 42 ", Process.StringToHexString("AB"));
            Assert.Equal("AB", Process.HexStringToString("41 42 "));
            // With a given encoding and separator, digits come out lower case and unpadded, so
            // 0x0A shows as "a".
            Assert.Equal("a ff ", Process.StringToHexString("\n\u00ff", Encoding.GetEncoding("iso-8859-1"), " "));
            Assert.Equal(new byte[] { 0x0a, 0xff }, Process.HexToStringBytes("0A ff "));
            Assert.Equal("0A FF ", Process.ByteToHexStr(new byte[] { 0x0a, 0xff }));
        }

        [Fact]
        public void BadInputThrows()
        {
            Assert.Throws<Exception>(() => Process.AsciiToString(256));
            Assert.ThrowsAny<ArgumentException>(() => Process.HexStringToString(""));
            // "1FF" does not fit in a byte, so parsing throws OverflowException.
            Assert.Throws<OverflowException>(() => Process.HexStringToString("1FF"));
            Assert.Throws<FormatException>(() => Process.HexToStringBytes("4G"));
        }
    }
}
