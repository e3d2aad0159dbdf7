/*
 * Checks that resizing the main window scales a slot panel's bounds and font in proportion to the
 * client size. Also checks that a confirmation with quotes in its fields is stored, listed with
 * the current token and batch-deleted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Mivezo.TakeMealForm.Common;
using Xunit;

namespace Mivezo.TakeMealForm.Tests
{
    [Collection("meal service")]
    public class StoreTests
    {
        [Fact]
        public void ResizingTheMainWindowScalesItsControls()
        {
            using (MainWindow main = new MainWindow())
            {
                Panel slot = main.Find<Panel>("panel_dishlist_5");
                Rectangle before = slot.Bounds;
                float fontSize = slot.Font.Size;
                // Width doubles and height grows by half. X and Width should double, Y and Height
                // scale by 3/2 with truncation, and the font by the smaller ratio, 1.5.
                main.Form.ClientSize = new Size(main.Form.ClientSize.Width * 2, main.Form.ClientSize.Height * 3 / 2);
                Assert.Equal(new Rectangle(before.X * 2, before.Y * 3 / 2, before.Width * 2, before.Height * 3 / 2), slot.Bounds);
                // Compared to two decimal places, since font sizes are floats.
                Assert.Equal(fontSize * 1.5f, slot.Font.Size, 2);
            }
        }

        [Fact]
        public void StoredRecordIsListedAndBatchDeleted()
        {
            TakeMealDB db = TakeMealDB.Instance;
            db.BatchDeleteTakeMealInfo(db.GetTakeMealInfoList());
            // Single quotes in olderid and orderid check that such values round-trip unchanged.
            db.PutTakeMealIntoDB(new MealConfirm { useraccount = "zhangwei", olderid = "O'Neil", orderid = "O1'9", isfree = "0" });

            List<MealConfirm> list = db.GetTakeMealInfoList();
            MealConfirm stored = Assert.Single(list);
            Assert.Equal("zhangwei", stored.useraccount);
            Assert.Equal("O'Neil", stored.olderid);
            Assert.Equal("O1'9", stored.orderid);
            // The record was put in without a token, yet the listed copy carries the current one.
            Assert.Equal(InitTool.Instance.Token, stored.token);

            db.BatchDeleteTakeMealInfo(list);
            // BatchDeleteTakeMealInfo empties both the list it was passed and the stored table.
            Assert.Empty(list);
            Assert.Empty(db.GetTakeMealInfoList());
        }
    }
}
