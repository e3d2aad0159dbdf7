/*
 * Runs the main meal window end to end. Queued card entries become tiles in the dish slots,
 * clicking a tile confirms the pickup with the service, the clock uses 24-hour time, the second
 * tab lists and filters the department's records, and a timer tick submits stored confirmations.
 * MealResult returns the service's answer for an olderid, which turns from true to false once a
 * pickup is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mivezo.MyControl;
using Mivezo.TakeMealForm.Common;
using Mivezo.TakeMealForm.Interface;
using Xunit;

namespace Mivezo.TakeMealForm.Tests
{
    [Collection("meal service")]
    public class MainWindowTests
    {
        private static string MealResult(string olderid)
        {
            return OlderManager.getMealInfo(new getMealInfoReq { olderid = olderid, useraccount = "zhangwei", token = InitTool.Instance.Token }).result;
        }

        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["olderid"].Value).ToArray();
        }

        private static Mivezo_DishButton WaitForTile(MainWindow main, string slot)
        {
            Panel panel = main.Find<Panel>(slot);
            // Tiles are placed by the window's own timers, so the slot is polled until it holds
            // one.
            MainWindow.PumpUntil(() => panel.Controls.Count > 0);
            return (Mivezo_DishButton)panel.Controls[0];
        }

        private static string[] Dishes(Mivezo_DishButton tile)
        {
            // Only panels that received a dish count, so a tile with two dishes yields two names,
            // not eight.
            return tile.DishList.Controls.Cast<Control>().Where(p => p.Controls.Count > 0).Select(p => ((Mivezo_dishmessagebox)p.Controls[0]).DishName).ToArray();
        }

        [Fact]
        public void QueuedCardsBecomeTilesOfTheirResidents()
        {
            using (MainWindow main = new MainWindow())
            {
                // The part after the bar is an olderid. The first entry fills slot 1 and the
                // second fills slot 2.
                QueueTask.Enqueue("1|100003");
                QueueTask.Enqueue("12|200002");

                Mivezo_DishButton first = WaitForTile(main, "panel_dishlist_1");
                // Card numbers below 10 are zero-padded to two digits, so 1 shows as 01 while 12
                // stays 12.
                Assert.Equal("01", first.CardIONo_Text);
                Assert.Equal("赵桂兰", first.OlderNameText);
                Assert.Equal("重度失能", first.ProtectLevelText);
                Assert.Equal(Color.Red, first.ProtectLevelFontColor);
                Assert.Equal("低糖", first.TabooText);
                Assert.Equal("!", first.MoreWarnText);
                Assert.EndsWith("work_female.png", first.HeadImg.ImageLocation);
                Assert.Equal(new[] { "米饭1份", "红烧肉1份", "炒青菜1份", "番茄炒蛋1份", "豆腐汤1份", "馒头2份", "凉拌黄瓜1份", "香蕉1份" }, Dishes(first));

                Mivezo_DishButton second = WaitForTile(main, "panel_dishlist_2");
                Assert.Equal("12", second.CardIONo_Text);
                Assert.Equal("能力完好", second.ProtectLevelText);
                Assert.Equal(Color.Green, second.ProtectLevelFontColor);
                Assert.Equal("无", second.TabooText);
                // The warning mark is empty for this record, so the mark appears only on some
                // tiles.
                Assert.Equal(string.Empty, second.MoreWarnText);
                Assert.EndsWith("work_male.png", second.HeadImg.ImageLocation);
                Assert.Equal(new[] { "米饭1份", "土豆丝1份" }, Dishes(second));
            }
        }

        [Fact]
        public void ClickingATileConfirmsThePickupAndEmptiesTheSlot()
        {
            using (MainWindow main = new MainWindow())
            {
                QueueTask.Enqueue("1|100001");
                Mivezo_DishButton tile = WaitForTile(main, "panel_dishlist_1");
                Assert.Equal("true", MealResult("100001"));

                // OnClick is protected, so it is invoked through reflection on the tile's inner
                // panel, which the tile forwards as its own click.
                MainWindow.Call(tile.Controls[0], "OnClick", EventArgs.Empty);

                Assert.Empty(main.Find<Panel>("panel_dishlist_1").Controls);
                // After the click, the service answers false for the same olderid, which shows the
                // pickup was confirmed.
                Assert.Equal("false", MealResult("100001"));
            }
        }

        [Fact]
        public void ClockShowsTheAfternoonOnTheTwentyFourHourClock()
        {
            // A zone where it is now 15 o'clock, which a 12-hour clock shows as 03.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // This is the hour offset that makes local time 15. At 10 UTC it is 5. At 20 UTC it is
            // 19, which the next line folds to -5.
            int offset = (15 - DateTime.UtcNow.Hour + 24) % 24;
            // Folding keeps the offset within -9..14, where a matching Etc zone exists.
            offset = offset > 14 ? offset - 24 : offset;
            // Etc zone names invert the sign, so Etc/GMT-5 is five hours ahead of UTC. A positive
            // offset therefore gets a minus.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            // Without this, cached local zone data would keep using the old TZ.
            TimeZoneInfo.ClearCachedData();
            try
            {
                using (MainWindow main = new MainWindow())
                {
                    ToolStripItem clock = main.Find<ToolStrip>("toolStrip1").Items["toolStripLabel_Time"];
                    MainWindow.PumpUntil(() => !string.IsNullOrEmpty(clock.Text));
                    Assert.Contains(" 15时", clock.Text);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void WriteCardTabListsAndFiltersTheDepartmentsResidents()
        {
            using (MainWindow main = new MainWindow())
            {
                TabControl tabs = main.Find<TabControl>("tabControl_MainMenu");
                DataGridView grid = main.Find<DataGridView>("dataGridView_WriteCard");
                TextBox name = main.Find<TextBox>("textBox_oldername");

                tabs.SelectedIndex = 1;
                // Selecting the second tab stops the card reader thread, and the join confirms it
                // ends within five seconds.
                Assert.True(InitTool.Instance.ReadCardThread.Join(5000));
                Assert.Equal("一号楼护理部", main.Find<Label>("label_departName").Text);
                // Lists the four records the service holds for the department set up by
                // MainWindow.
                Assert.Equal(new[] { "100001", "100002", "100003", "100004" }, Rows(grid));

                name.Text = "王";
                Assert.Equal(new[] { "100001", "100004" }, Rows(grid));
                // Latin letters filter as well as typed name text, here narrowing the list to a
                // single record.
                name.Text = "zg";
                Assert.Equal(new[] { "100003" }, Rows(grid));

                tabs.SelectedIndex = 0;
                // Going back to the first tab restarts reading, with the flag set and a new thread
                // running.
                Assert.True(InitTool.Instance.IsReadCardThreadAlive);
                Assert.True(InitTool.Instance.ReadCardThread.IsAlive);
            }
        }

        [Fact]
        public void SearchButtonFiltersByTheTrimmedText()
        {
            using (MainWindow main = new MainWindow())
            {
                DataGridView grid = main.Find<DataGridView>("dataGridView_WriteCard");
                main.Find<TabControl>("tabControl_MainMenu").SelectedIndex = 1;
                main.Find<TextBox>("textBox_oldername").Text = " wjh ";
                // Typing filters at once and keeps the spaces, so the padded text matches nothing.
                Assert.Empty(Rows(grid));

                // The search button trims the text before filtering, so the same text now finds
                // 100004.
                main.Find<Button>("button_SelectOlder").PerformClick();
                Assert.Equal(new[] { "100004" }, Rows(grid));
            }
        }

        [Fact]
        public void BatchTickSubmitsStoredConfirmationsAndEmptiesTheTable()
        {
            TakeMealDB db = TakeMealDB.Instance;
            // The local store is emptied first, so the checks below see only this test's records.
            db.BatchDeleteTakeMealInfo(db.GetTakeMealInfoList());
            // The form is never shown, so its Load never runs, and the tick happens only through
            // the calls below.
            using (TakeMeal form = new TakeMeal())
            {
                // The service knows no order O9999 and rejects the batch, so the record is kept.
                db.PutTakeMealIntoDB(new MealConfirm { useraccount = "zhangwei", olderid = "100002", orderid = "O9999", isfree = "1" });
                MainWindow.Call(form, "timer_batchMealTaskInput_Tick", form, EventArgs.Empty);
                List<MealConfirm> kept = db.GetTakeMealInfoList();
                // Assert.Single also returns the single record, so its order id can be checked.
                Assert.Equal("O9999", Assert.Single(kept).orderid);
                db.BatchDeleteTakeMealInfo(kept);

                db.PutTakeMealIntoDB(new MealConfirm { useraccount = "zhangwei", olderid = "100002", orderid = "O1002", isfree = "1" });
                Assert.Equal("true", MealResult("100002"));
                // With a known order the batch is accepted. The asserts after the block show the
                // record gone from the store and the service answering false.
                MainWindow.Call(form, "timer_batchMealTaskInput_Tick", form, EventArgs.Empty);
            }

            Assert.Empty(db.GetTakeMealInfoList());
            Assert.Equal("false", MealResult("100002"));
        }
    }
}
