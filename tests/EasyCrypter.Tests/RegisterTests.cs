/*
 * Tests Register, which loads its state in Init. Each test builds a second Register and calls Init
 * again, so only state kept in the registry, not in the first object, passes the check.
 */
using FileCoder.Objects;
using Xunit;

namespace EasyCrypter.Tests
{
    public class RegisterTests : CleanRegistry
    {
        [Fact]
        public void FirstStartIsUnregisteredAndAsksForTheWarning()
        {
            Register register = new Register();
            register.Init();

            // On a cleared registry, the copy is unregistered and the warning has not been
            // accepted.
            Assert.False(register.IsRegister);
            Assert.False(register.IsWarning);
        }

        [Fact]
        public void AcceptedWarningIsSeenAtTheNextStart()
        {
            Register first = new Register();
            first.Init();
            first.SetWarning();

            // A new instance sees the accepted warning, so SetWarning stores it rather than
            // keeping it only in the first object.
            Register next = new Register();
            next.Init();

            Assert.True(next.IsWarning);
        }

        [Theory]
        [InlineData("")]
        [InlineData("1234abcd5678")]
        [InlineData("000000000000")]
        public void NewRegRefusesABadKeyAndLeavesTheCopyUnregistered(string aKey)
        {
            Register register = new Register();
            register.Init();

            // Each inline key must make NewReg return false and leave the copy unregistered.
            Assert.False(register.NewReg(aKey));
            Assert.False(register.IsRegister);
            // A fresh instance confirms that the refused key was not stored.
            Register next = new Register();
            next.Init();
            Assert.False(next.IsRegister);
        }
    }
}
