/*
 * EnsureWellFormed reorders and corrects a location list in place; the test checks the order, the
 * dropping of a case-only duplicate and the turning of a nested root into a rule.
 */
using System.Collections.Generic;
using System.Linq;
using FileServerFrontEnd;
using SharedCS;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class LocationRulesTests
    {
        [Fact]
        public void WellFormedListKeepsRulesUnderTheirFolderAndDropsDuplicates()
        {
            var rule = new Location(@"C:\data\sub", new UniqueProfileID(), null, Location.RuleType.RootFolderPath);
            var locations = new List<Location>
            {
                rule,
                new Location(@"C:\data b", null, null, Location.RuleType.RootFolderPath),
                new Location(@"C:\data", null, null, Location.RuleType.RootFolderPath),
                new Location(@"C:\DATA", null, null, Location.RuleType.RootFolderPath),
            };

            Utils.EnsureWellFormed(locations);

            // Case is ignored, so C:\DATA is dropped as a copy of C:\data; c:\data\sub sits right
            // after its folder even though a space sorts before a backslash, which would put
            // c:\data b first in a plain text sort.
            Assert.Equal(new[] { @"c:\data", @"c:\data\sub", @"c:\data b" }, locations.Select(l => l.Path.ToLower()));
            // A root path nested under another root becomes an include rule.
            Assert.Equal(Location.RuleType.InclSubfolderRule, rule.FolderType);
            Assert.Same(locations[0], Utils.GetParentFolderForSubFolderRule(rule, locations));
        }
    }
}
