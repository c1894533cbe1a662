/*
 * Pins down the text format of the command classes. A plain Command frames requests as
 * read,NAME,end. and write,NAME,values,end., recognises replies and takes their second comma
 * field. AtomCommand, FdtCommand and the record commands each match and split replies their own
 * way.
 */
using System;
using Valrivik.Commands;
using Xunit;

namespace Valrivik.Tests
{
    public class CommandTests
    {
        private readonly Command _command = new Command(Command.AsnCommandName);

        [Fact]
        public void FramesReadAndWrite()
        {
            Assert.Equal("read,ASN,end.", _command.BuildRead());
            Assert.Equal("write,ASN,1,2,end.", _command.BuildWrite("1", "2"));
            // With no values, the write frame still holds one empty field.
            Assert.Equal("write,ASN,,end.", _command.BuildWrite());
        }

        [Fact]
        public void RecognisesReplies()
        {
            // A read reply needs the name at the start and end. at the end; for writes, the test
            // expects write or the name, in any case, to count.
            Assert.True(_command.IsReadResponse("ASN,1,end."));
            Assert.False(_command.IsReadResponse("BNA,1,end."));
            Assert.False(_command.IsReadResponse("ASN,1"));
            Assert.True(_command.IsWriteResponse("WRITE done"));
            Assert.True(_command.IsWriteResponse("asn"));
            Assert.False(_command.IsWriteResponse("failed"));
        }

        [Fact]
        public void ExtractsTheSecondField()
        {
            Assert.Equal("123", _command.Extract("ASN,123,end."));
            // A reply with no second field throws IndexOutOfRangeException rather than returning
            // empty.
            Assert.Throws<IndexOutOfRangeException>(() => _command.Extract("ASN"));
        }

        [Fact]
        public void ExtractsTheCommandName()
        {
            Assert.Equal("ASN", Command.ExtractCommandName("read,ASN,end."));
            Assert.Equal("uprecord", Command.ExtractCommandName("uprecord"));
            Assert.Throws<ArgumentException>(() => Command.ExtractCommandName("not a command"));
        }

        [Fact]
        public void AtomCommandTakesTheValueWithoutSeparator()
        {
            // AtomCommand drops the name and comma before the value; a reply for another name
            // yields empty.
            var atom = new AtomCommand(Command.AsnCommandName, Command.AsnCommandName);

            Assert.True(atom.IsReadResponse("ASN,123,end."));
            Assert.Equal("123", atom.Extract("ASN,123,end."));
            Assert.Equal("", atom.Extract("BNA,123,end."));
        }

        [Fact]
        public void FdtCommandFindsDateAndTime()
        {
            var fdt = new FdtCommand();

            // FDT replies are found by a dotted date, which is split at the dots, and a time,
            // which is split at the colons; the write check is case-sensitive and needs KDT.
            Assert.True(fdt.IsReadResponse("now 2015.3.7"));
            Assert.False(fdt.IsReadResponse("now"));
            Assert.Equal(new[] { "2015", "3", "7" }, FdtCommand.GetDateString("KDT 2015.3.7 10:2:33"));
            Assert.Equal(new[] { "10", "2", "33" }, FdtCommand.GetTime("KDT 2015.3.7 10:2:33"));
            Assert.True(fdt.IsWriteResponse("write KDT ok"));
            Assert.False(fdt.IsWriteResponse("WRITE KDT ok"));
            Assert.False(fdt.IsWriteResponse("write ASN ok"));
        }

        [Fact]
        public void RecordCommandsAreSentBare()
        {
            var delrecord = new DelrecordCommand();
            var uprecord = new UprecordCommand();

            // Record commands send just their name and return replies unsplit; writing throws,
            // with a different exception type for each command.
            Assert.Equal("delrecord", delrecord.BuildRead());
            Assert.Equal("uprecord", uprecord.BuildRead());
            Assert.Equal("3,records", delrecord.Extract("3,records"));
            Assert.Throws<NotSupportedException>(() => delrecord.BuildWrite());
            Assert.Throws<NotImplementedException>(() => uprecord.BuildWrite());
        }

        [Fact]
        public void UprecordReadsHeaderAndRecordLines()
        {
            var uprecord = new UprecordCommand();

            // Header lines that start with uprecord and record lines with both a date and a time
            // are accepted; a date alone is not.
            Assert.True(uprecord.IsReadResponse("uprecord,12"));
            Assert.True(uprecord.IsReadResponse("2015.3.7 10:2:33,5"));
            Assert.False(uprecord.IsReadResponse("2015.3.7"));
            Assert.False(uprecord.IsReadResponse("ASN,1,end."));
        }
    }
}
