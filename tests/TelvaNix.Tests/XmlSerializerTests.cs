/*
 * Round-trips plain objects and lists through XMLSerializer using temporary files. The
 * assembly-level attribute turns off test parallelisation for every test class, so tests sharing
 * static game state, the static road fields and CurrentCulture never overlap.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelvaNix.Common.XmlClasses;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelvaNix.Tests
{
    /// <summary>
    /// This type has public fields only, so the serializer writes and reads Name and X directly.
    /// </summary>
    public class Spot
    {
        public string Name;
        public float X;
    }

    public class XmlSerializerTests
    {
        [Fact]
        public void SavedObjectLoadsBack()
        {
            string file = Path.GetTempFileName();
            XMLSerializer.SaveToXML(new Spot { Name = "dock", X = 1.5f }, file);

            Spot loaded = XMLSerializer.DeserializeXML<Spot>(file);

            Assert.Equal("dock", loaded.Name);
            Assert.Equal(1.5f, loaded.X);
        }

        [Fact]
        public void ListLoadsOnlyItemsMatchingPredicate()
        {
            string file = Path.GetTempFileName();
            XMLSerializer.SaveToXML(new List<Spot> { new Spot { Name = "a", X = 1 }, new Spot { Name = "b", X = 2 }, new Spot { Name = "c", X = 3 } }, file);

            // Only items that pass the predicate are returned, in the order they were saved.
            var loaded = XMLSerializer.DeserializeXML<Spot>(file, s => s.X >= 2).ToList();

            Assert.Equal(new[] { "b", "c" }, loaded.Select(s => s.Name));
        }
    }
}
