using System;
using System.Diagnostics;
using System.IO;
using Mivezo.TakeMealForm.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mivezo.TakeMealForm.Tests
{
    /// <summary>
    /// Starts the meal service stand-in (stubs/meal_service.py) on a free loopback port, loads the
    /// settings and points InitTool at the stand-in. The card reader stand-in reads CardFile, which
    /// holds no card until a test writes one.
    /// </summary>
    public class MealServiceFixture : IDisposable
    {
        public static readonly string CardFile = Path.Combine(Path.GetTempPath(), "takemeal-tests-card.txt");

        private readonly Process service;

        public MealServiceFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root);
            }
            service = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "meal_service.py") + "\" --port 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string listening = service.StandardOutput.ReadLine();
            Assert.True(InitTool.Instance.Load());
            UriBuilder url = new UriBuilder(InitTool.Instance.OlderMealServiceUrl);
            url.Port = int.Parse(listening.Substring(listening.LastIndexOf(':') + 1));
            InitTool.Instance.OlderMealServiceUrl = url.Uri.ToString().TrimEnd('/');
            File.Delete(CardFile);
            Environment.SetEnvironmentVariable("DCRF32_CARD", CardFile);
        }

        public void Dispose()
        {
            service.Kill();
        }
    }

    [CollectionDefinition("meal service")]
    public class MealServiceCollection : ICollectionFixture<MealServiceFixture>
    {
    }
}
