using System;
using Valrivik.Commands;
using Xunit;

namespace Valrivik.Tests
{
    public class CommandTests
    {
        [Fact]
        public void FramesReadAndWrite()
        {
            var command = new Command(Command.AsnCommandName);

            Assert.Equal("read,ASN,end.", command.BuildRead());
            Assert.Equal("write,ASN,1,2,end.", command.BuildWrite("1", "2"));
        }
    }
}
