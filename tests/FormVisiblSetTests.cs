/*
 * Checks the データ表示設定 dialog: which columns show, their order, the output format and the InfoMaster
 * path chosen on its dgvVis grid reach the main window's DgvDispCond, PdfWithPic and InfMstPath
 * when it closes. The next start then builds dgvMain from them. ShowSettings opens the dialog from
 * the menu, runs a change on it inside the Ui.Messages callback while it is open, then closes it.
 * Column finds a grid column by its header text.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MLTool;
using NUnit.Framework;

namespace Tests
{
    [TestFixture]
    public class FormVisiblSetTests : WindowTest
    {
        /// <summary>Opens データ表示設定 from the main window's menu; change is done on its grid, then the dialog is closed.</summary>
        private static void ShowSettings(FormMain form, System.Action<FormVisiblSet, DataGridView> change)
        {
            // The second top menu; its second item opens the settings dialog.
            ToolStripMenuItem tool = (ToolStripMenuItem)Ui.Get<MenuStrip>(form, "menuStrip1").Items[1];
            Ui.Messages(() => tool.DropDownItems[1].PerformClick(), dlg =>
            {
                change((FormVisiblSet)dlg, Ui.Get<DataGridView>(dlg, "dgvVis"));
                dlg.Close();
            });
        }

        private static int Column(DataGridView dgv, string head)
        {
            return dgv.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == head).Index;
        }

        [Test]
        public void ChosenColumnsAndOrderShowAtTheNextStart()
        {
            string data = FormMainTests.DataFile(Path.Combine(dir, "lib.xml"), "T1|A1|G1|/1", "T2|A2|G2|/2");
            FormMain form = FormMainTests.Start(data);
            Dictionary<string, int> reported = null;
            ShowSettings(form, (dlg, dgv) =>
            {
                // Row 0 of dgvVis holds each column's visible flag, so unchecking アルバム hides that
                // column.
                dgv[Column(dgv, "アルバム"), 0].Value = false;
                dgv.Columns[Column(dgv, "ジャンル")].DisplayIndex = 2;
                // Each header's expected dgvIndex is its display position after the move. Position
                // 0 maps to 1 because パス keeps index 0; パス itself is left out.
                reported = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.HeaderText != "パス")
                    .ToDictionary(c => c.HeaderText, c => c.DisplayIndex == 0 ? 1 : c.DisplayIndex);
            });
            // Closing the dialog must have copied exactly these positions into DgvDispCond.
            Assert.AreEqual(reported, form.DgvDispCond.Where(c => c.tagName != TagName.Path).ToDictionary(c => c.dgvHead, c => c.dgvIndex));
            form.Close();

            form = FormMainTests.Start();
            DataGridView grid = Ui.Get<DataGridView>(form, "dgvMain");
            foreach (KeyValuePair<string, int> col in reported)
                Assert.AreEqual(col.Key, grid.Columns[col.Value].HeaderText);
            Assert.IsFalse(grid.Columns[reported["アルバム"]].Visible);
            Assert.IsTrue(grid.Columns[reported["ジャンル"]].Visible);
            // The moved ジャンル column still shows its values and is searchable along with タイトル.
            Assert.AreEqual("G2", grid.Rows[1].Cells[reported["ジャンル"]].Value);
            Ui.Get<TextBox>(form, "txtTitle").Text = "T2";
            Ui.Get<TextBox>(form, "txtGenre").Text = "G2";
            Ui.Get<Button>(form, "btnSearch").PerformClick();
            Assert.AreEqual("1件", Ui.Get<Label>(form, "lblCount").Text);
            form.Close();
        }

        [Test]
        public void PathKeptIndexZeroLiftedFormatAndPathHandedBack()
        {
            FormMain form = FormMainTests.Start();
            ShowSettings(form, (dlg, dgv) =>
            {
                // Title dragged to position 0 must come back as index 1, since パス stays at 0 and
                // stays hidden.
                dgv.Columns[Column(dgv, "タイトル")].DisplayIndex = 0;
                // Picking the text format makes PdfWithPic false.
                Ui.Get<RadioButton>(dlg, "rdoText").Checked = true;
                Ui.Get<TextBox>(dlg, "txtIMpath").Text = "/opt/InfoMaster";
            });
            Assert.AreEqual(1, form.DgvDispCond.Find(c => c.tagName == TagName.Title).dgvIndex);
            DGVini path = form.DgvDispCond.Find(c => c.tagName == TagName.Path);
            Assert.AreEqual(0, path.dgvIndex);
            Assert.IsFalse(path.dgvVisible);
            // All 13 entries survive the reorder.
            Assert.AreEqual(13, form.DgvDispCond.Count);
            Assert.IsFalse(form.PdfWithPic);
            Assert.AreEqual("/opt/InfoMaster", form.InfMstPath);
            form.Close();
        }
    }
}
