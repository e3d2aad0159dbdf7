using System;
using System.Diagnostics;
using System.IO;
using Mivezo.TakeMealForm.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mivezo.TakeMealForm.Tests
{
    /// <summary>
    /// Loads the settings as Program.Main does.
    /// </summary>
    public class MealServiceFixture : IDisposable
    {
        public MealServiceFixture()
        {
            Assert.True(InitTool.Instance.Load());
        }

        public void Dispose()
        {
        }
    }

    [CollectionDefinition("meal service")]
    public class MealServiceCollection : ICollectionFixture<MealServiceFixture>
    {
    }
}
