using System;
using FileCoder.Objects;
using Xunit;

namespace EasyCrypter.Tests
{
    public class ErrorStringTests : CleanRegistry
    {
        [Fact]
        public void EveryErrorHasAMessage()
        {
            foreach (FCError error in Enum.GetValues(typeof(FCError)))
            {
                Assert.False(string.IsNullOrEmpty(ExtraFunctions.GetErrorString(error)), error.ToString());
            }
        }
    }
}
