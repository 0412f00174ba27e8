using Xunit;

// The game keeps its map, graphics and main form in static fields, and Windows Forms wants one
// UI thread, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The start path as Program.Main runs it: the map info, then the piece graphics from the
    /// output folder, then the main form.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void MapInfoAndGraphicsInitialiseAndTheMainFormIsCreated()
        {
            Assert.True(TestGame.Start());

            using (EuropeEngulfedNETForm form = new EuropeEngulfedNETForm())
            {
                Assert.Same(form, EuropeEngulfedNETForm.MainForm);
            }
        }
    }
}
