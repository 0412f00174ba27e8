/*
 * Checks that the program's embedded resources can be found and used. One test reflects over the
 * generated strongly typed resources class and requires every resource property's value to be an
 * instance of its declared type. The other lists every manifest resource name the game reads and
 * requires each one to be embedded in the game's assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The images, icon and sounds the program reads from its output folder and its own assembly.
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void EveryStronglyTypedResourceHasItsDeclaredType()
        {
            // The generated properties are static and non-public. IsInstanceOfType(null) is false,
            // so a resource that loads as null counts as wrong. ResourceManager and Culture are
            // skipped, since Culture can be null.
            var wrong = typeof(Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name != "ResourceManager" && p.Name != "Culture")
                .Where(p => !p.PropertyType.IsInstanceOfType(p.GetValue(null)))
                .Select(p => p.Name);
            Assert.Empty(wrong);
        }

        [Fact]
        public void EveryManifestResourceTheCodeReadsIsEmbedded()
        {
            string[] read =
            {
                "EuropeEngulfed.NET.EuropeEngulfedNETForm.resources",
                "EuropeEngulfed.NET.Resources.battleicon.bmp", "EuropeEngulfed.NET.Resources.battledone.bmp",
                "EuropeEngulfed.NET.Resources.airbornelogo.bmp", "EuropeEngulfed.NET.Resources.Hits.bmp",
                "EuropeEngulfed.NET.Resources.Target.bmp", "EuropeEngulfed.NET.Resources.BritishASWLevel.bmp",
                "EuropeEngulfed.NET.Resources.GermanUBoatPoints.bmp", "EuropeEngulfed.NET.Resources.GermanV1Points.bmp",
                "EuropeEngulfed.NET.Resources.GermanV2Points.bmp", "EuropeEngulfed.NET.Resources.move.png",
                "EuropeEngulfed.NET.Resources.chamberlaindeclarationofwar.wav",
                "EuropeEngulfed.NET.Resources.hitlersdeclarationofwar.wav"
            };
            // EEGraphics only supplies the game's assembly. Except leaves the names in read that
            // are absent from the manifest, so an empty result means every one is embedded.
            Assert.Empty(read.Except(typeof(EEGraphics).Assembly.GetManifestResourceNames()));
        }
    }
}
