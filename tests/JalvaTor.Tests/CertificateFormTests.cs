/*
 * Opens FrmCertificates and FrmSearch over certificates saved with Save and works them through
 * their named controls. The search test fills in criteria and presses OK. It then checks the
 * expressions that land in the list's CurrentAction and the rows the grid shows, and that a second
 * search form starts from those criteria and refuses a bad blank number. The list test switches
 * the form filter and presses toolbar buttons to change the selected certificate's status, reading
 * the stored record after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.certificate;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class CertificateFormTests : CertificateTestBase {

        /// <summary>
        /// Sorts the Sender of each row's bound Certificate, so the asserts do not depend on the
        /// grid's row order.
        /// </summary>
        private static string[] Listed(FrmCertificates list) {
            return Ui.Find<DataGridView>(list, "dgvCertificates").Rows.Cast<DataGridViewRow>()
                .Select(r => ((Certificate)r.DataBoundItem).Sender).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void Search_WritesItsCriteriaIntoTheListAndFindsThem() {
            Save(CertificateType.EAV, "Alpha Ltd", "Green tea");
            Save(CertificateType.EAV, "Beta Ltd", "Green tea");
            Save(CertificateType.CT_3, "Alpha Ltd", "Green tea");
            FrmCertificates list = new FrmCertificates();
            list.Show();
            FrmSearch search = new FrmSearch { Owner = list };
            // The test itself hooks RefreshList to FindCertificates, so the grid check after OK
            // depends on the search form raising that event.
            search.FindCertificates += (s, e) => list.RefreshList();
            try {
                search.Show();
                Ui.Find<ComboBox>(search, "cbCertificateType").SelectedValue = 1;
                Ui.Find<MaskedTextBox>(search, "tbRefNoNr").Text = "00010";
                Ui.Find<RichTextBox>(search, "tbSender").Text = "alpha";
                // Only the third goods row gets text, and the padded " tea " is expected back
                // trimmed as the single goods criterion.
                Ui.Find<DataGridView>(search, "dgvGoodList").Rows[2].Cells[0].Value = " tea ";
                Ui.Find<Button>(search, "btnOk").PerformClick();

                // The typed 00010 is expected at the end of the reference pattern, followed by a %
                // wildcard.
                Assert.Equal("VN_00700010%", list.CurrentAction.getExpression("ReferenceNo").ExpValue);
                Assert.Equal("alpha", list.CurrentAction.getExpression("Sender").ExpValue);
                Assert.Equal(new List<string> { "tea" }, list.CurrentAction.getExpression("CertificateItem.Title").ExpValue);
                // Criteria left untouched are expected to take defaults: no status, and a creation
                // date three years before today.
                Assert.Null(list.CurrentAction.getExpression("Status").ExpValue);
                Assert.Equal(DateTime.Today.AddYears(-3), list.CurrentAction.getExpression("CreatedFrom").ExpValue);
                // Of the three saved certificates only one Alpha Ltd row is expected. The chosen
                // type and the lower-case sender must together drop Beta Ltd and the other Alpha
                // Ltd certificate.
                Assert.Equal(new[] { "Alpha Ltd" }, Listed(list));
                Assert.True(search.IsDisposed);

                FrmSearch again = new FrmSearch { Owner = list };
                again.Show();
                // A new search form is expected to start from the criteria already in the list's
                // CurrentAction.
                Assert.Equal("00010", Ui.Find<MaskedTextBox>(again, "tbRefNoNr").Text);
                Assert.Equal("alpha", Ui.Find<RichTextBox>(again, "tbSender").Text);
                // A blank number that is no number is refused before any criterion changes.
                Ui.Find<MaskedTextBox>(again, "tbBlankNo").Text = "12a";
                Ui.Find<RichTextBox>(again, "tbSender").Text = "beta";
                Assert.Equal(new[] { "Неверный номер бланка." }, Ui.Messages(Ui.Find<Button>(again, "btnOk").PerformClick).ToArray());
                Assert.Equal("alpha", list.CurrentAction.getExpression("Sender").ExpValue);
                // The refused form stays open, so the test disposes of it itself.
                Assert.False(again.IsDisposed);
                again.Dispose();
            }
            finally {
                list.Dispose();
            }
        }

        [Fact]
        public void List_FiltersByFormAndChangesTheSelectedCertificatesStatus() {
            Save(CertificateType.EAV, "Alpha Ltd", "Tea");
            Certificate ct3 = Save(CertificateType.CT_3, "Beta Ltd", "Rice");
            FrmCertificates list = new FrmCertificates();
            list.Show();
            try {
                Assert.Equal(new[] { "Alpha Ltd", "Beta Ltd" }, Listed(list));
                ToolStripComboBox filter = (ToolStripComboBox)Ui.Find<ToolStrip>(list, "tsMain").Items["cbFilter"];
                // Index 2 of cbFilter is expected to leave only the CT_3 certificate.
                filter.SelectedIndex = 2;
                Assert.Equal(new[] { "Beta Ltd" }, Listed(list));

                DataGridView grid = Ui.Find<DataGridView>(list, "dgvCertificates");
                // press clicks the tsMain item whose Text matches exactly and returns the texts
                // that Ui.Messages gives for that click. Single throws when no item, or more than
                // one, carries the text.
                Func<string, string[]> press = text => Ui.Messages(() => Ui.Find<ToolStrip>(list, "tsMain").Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick()).ToArray();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // An empty result means the change went through; the stored record and the grid's
                // formatted Status cell must both show it.
                Assert.Empty(press("Выдать"));
                Assert.Equal(CertificateStatus.Issued, CertificateManager.Instance.findModelById(ct3.Id).CertificateStatus);
                Assert.Equal("Выдан", grid.Rows[0].Cells["Status"].FormattedValue);

                // From Issued, the retrospective issue is refused with a message, while cancelling
                // is allowed and records the expert as ModifierExpert.
                Assert.Equal(new[] { "Такое изменение статуса сертификата недопустимо." }, press("Выдать ретроспективно"));
                Assert.Empty(press("Аннулировать"));
                Assert.Equal(CertificateStatus.Canceled, CertificateManager.Instance.findModelById(ct3.Id).CertificateStatus);
                Assert.Equal("expert", CertificateManager.Instance.findModelById(ct3.Id).ModifierExpert);

                filter.SelectedIndex = 0;
                // Going back to index 0 shows both certificates again, the cancelled one included.
                Assert.Equal(2, grid.Rows.Count);
            }
            finally {
                list.Dispose();
            }
        }
    }
}
