/*
 * Checks that the card reader thread queues each card written to the card file once, and does not
 * queue it again while the card stays in place.
 */
using System;
using System.IO;
using System.Threading;
using Mivezo.TakeMealForm.Common;
using Xunit;

namespace Mivezo.TakeMealForm.Tests
{
    [Collection("meal service")]
    public class CardReaderTests
    {
        private static void PutCard(string text)
        {
            // The card is written to a side file and moved into place, so the reader sees either
            // no file or a complete one.
            string next = MealServiceFixture.CardFile + ".next";
            File.WriteAllText(next, text);
            File.Delete(MealServiceFixture.CardFile);
            File.Move(next, MealServiceFixture.CardFile);
        }

        [Fact]
        public void ReaderQueuesEachNewCardOnce()
        {
            InitTool.Instance.AsyncQueue.Clear();
            InitTool.Instance.IsReadCardThreadAlive = true;
            Thread reader = new Thread(M1CardHelper.Instance.Execute) { IsBackground = true };
            try
            {
                PutCard("snr=1001\n4=100001\n");
                reader.Start();
                MainWindow.PumpUntil(() => InitTool.Instance.AsyncQueue.Count >= 1);
                // Waiting past the first entry gives a repeated read of the unchanged card time to
                // show up as a second entry.
                Thread.Sleep(500);
                Assert.Single(InitTool.Instance.AsyncQueue);

                PutCard("snr=1002\n4=100002\n");
                MainWindow.PumpUntil(() => InitTool.Instance.AsyncQueue.Count >= 2);
                // Each entry ends with the value after 4= in that card's text, in arrival order.
                Assert.Equal(new object[] { "1|100001", "2|100002" }, InitTool.Instance.AsyncQueue.ToArray());
            }
            finally
            {
                InitTool.Instance.IsReadCardThreadAlive = false;
                File.Delete(MealServiceFixture.CardFile);
            }
            // The join after the flag is cleared shows that the thread obeys the flag and ends
            // within five seconds.
            Assert.True(reader.Join(5000));
        }
    }
}
