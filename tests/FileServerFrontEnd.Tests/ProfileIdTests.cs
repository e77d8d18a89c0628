using System.Collections.Generic;
using FileServerFrontEnd;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class ProfileIdTests
    {
        [Fact]
        public void IdReadBackFromItsTextIsTheSameProfile()
        {
            // Persisted locations and profiles carry their ids as text; read back they must find the same profile.
            var id = new UniqueProfileID();
            var profiles = new Dictionary<UniqueProfileID, string> { { id, "Profile" } };

            var readBack = new UniqueProfileID(id.ToString());

            Assert.Equal(id, readBack);
            Assert.Equal("Profile", profiles[readBack]);
            Assert.NotEqual(id, new UniqueProfileID());
        }
    }
}
