/*
 * Builds and drives the criteria tab: a checked list of every criterion in the controller, a
 * detail area for the selected criterion's goal and weight, and, for qualitative criteria, a
 * second list of categories with a 1 to 5 importance. Items carry the model objects themselves as
 * Tag (a Criterion or a KeyValue<double>), so each edit handler writes straight into what the
 * controller later evaluates. Ticking an item switches IsMeasuring. The auto-weight box hides the
 * weights and narrows the method list, and the all box on the first tab disables the individual
 * category boxes.
 */
using Sreality.Service;
using MultiCriteriaDecisionMaking.Serialize;
using MultiCriteriaDecisionMaking.Variants;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore;
using Sreality.Enums;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Utils;
using SkiaSharp;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Controller;

namespace LorbeBex
{
    public partial class Form
    {
        // Metoda vytvoření listview pro zobrazování a výběr kritérií
        private void listViewCriteria_Load()
        {
            // One criterion at a time, since several handlers read SelectedItems[0].
            listViewCriteria.MultiSelect = false;
            listViewCriteria.CheckBoxes = true;

            // Runs besides the designer's ItemChecked handler, which only colours the row. Weight
            // is re-read after the flag changes, so the column shows what the model reports in the
            // new state.
            listViewCriteria.ItemChecked += new ItemCheckedEventHandler((o, e) =>
            {
                if (o == null)
                    return;
                // nastavení měření kritéria podle zaškrtnutí
                ListViewItem item = e.Item;
                Criterion? criterion = item.Tag as Criterion;
                if (criterion != null)
                {
                    criterion.IsMeasuring = e.Item.Checked;
                    item.SubItems[1].Text = criterion.Weight.ToString();
                    listViewCriteria.Update();
                }
            });

            // Nastavení vzhledu listview
            listViewCriteria.GridLines = true;
            listViewCriteria.FullRowSelect = true;
            listViewCriteria.Scrollable = true;
            listViewCriteria.AllowColumnReorder = false;
            listViewCriteria.View = View.Details;

            // Column widths are fixed: any drag is cancelled and the current width kept.
            listViewCriteria.ColumnWidthChanging += new ColumnWidthChangingEventHandler((o, e) =>
            {
                e.NewWidth = listViewCriteria.Columns[e.ColumnIndex].Width;
                e.Cancel = true;
            });

            // Dodefinování sloupců
            var nameColumn = new ColumnHeader();
            nameColumn.Text = "Název";
            nameColumn.TextAlign = HorizontalAlignment.Center;
            nameColumn.Width = 290;

            var valueColumn = new ColumnHeader();
            valueColumn.Text = "Váha";
            valueColumn.TextAlign = HorizontalAlignment.Center;
            valueColumn.Width = WIDTH_OF_WEIGHT_COLUMN;

            listViewCriteria.Columns.Add(nameColumn);
            listViewCriteria.Columns.Add(valueColumn);

            SetDataForListViewCriteria();
        }

        private void checkBoxAutoComputeWeight_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                // A width of 0 hides the weight column rather than removing it, so its index 1
                // stays valid for the handlers that write there.
                listViewCriteria.Columns[1].Width = 0;
                numericUpDownCriterionWeight.Enabled = false;
            }
            else
            {
                listViewCriteria.Columns[1].Width = WIDTH_OF_WEIGHT_COLUMN;
                // Manual weight input is re-enabled only when a criterion is selected, since it
                // writes into the selected one.
                if(listViewCriteria.SelectedItems.Count > 0)
                    numericUpDownCriterionWeight.Enabled = true;
            }
            // nastavení methody, buď je aktivní checkbox (true) a pak se vymaží hodnoty, které používají rozpracovanou váhu nebo nástevné
            SetComboBoxMethod();
        }

        private void SetDataForListViewCriteria()
        {
            // Cleared first, so a second call rebuilds the rows instead of duplicating them.
            listViewCriteria.Items.Clear();
            // One row per criterion index, in controller order. Null slots are skipped.
            for (int i = 0; i < controller.NumberOfAllPossibleCriteria; i++)
            {
                Criterion? criterion = controller.GetCriterionByIndex(i);
                if (criterion == null)
                    continue;
                ListViewItem item = new ListViewItem(criterion.FullName);
                item.Tag = criterion;
                item.SubItems.Add(criterion.Weight.ToString());
                listViewCriteria.Items.Add(item);
            }
            listViewCriteria.EndUpdate();
        }

        // Setup pro zvolení detailu o kritériu
        private void CriterionDetail_Load()
        {
            // Tooltip nápověda Váhy kategorií
            const string CATEGORY_TOOL_TIP = "1 - žádná důležitost" +
                                           "\r\n2 - méně významná" +
                                           "\r\n3 - důležitá" +
                                           "\r\n4 - velmi důležitá" +
                                           "\r\n5 - výjimečná";

            // The same balloon text is put on both the info label and the category spinner.
            ToolTip toolTip = new ToolTip()
            {
                IsBalloon = true,
                ShowAlways = true
            };
            toolTip.SetToolTip(labelCategoryWeightInfo, CATEGORY_TOOL_TIP);
            toolTip.SetToolTip(numericUpDownCriterionCategory, CATEGORY_TOOL_TIP);

            // Nastavení odpovídajícího enuma jako dostupnou možnost výberu v combo boxu
            comboBoxCriterionType.Items.Add(EnumCriterionGoal.Max);
            comboBoxCriterionType.Items.Add(EnumCriterionGoal.Min);

            comboBoxCriterionType.SelectedIndex = 0;
            // Starting values. The category spinner's designer range is 1 to 5.
            numericUpDownCriterionWeight.Value = 0;

            numericUpDownCriterionCategory.Value = 1;

            groupBoxQualitativeData.Hide();
        }

        // Metoda naplnění a vytvoření listview pro zobrazování kategorií v rozhraní
        private void listViewQualitativeData_Load()
        {
            listViewQualitativeData.MultiSelect = false;

            // Same look as the criteria list: details view, two fixed columns.
            listViewQualitativeData.GridLines = true;
            listViewQualitativeData.FullRowSelect = true;
            listViewQualitativeData.Scrollable = true;
            listViewQualitativeData.AllowColumnReorder = false;
            listViewQualitativeData.View = View.Details;

            var nameColumn = new ColumnHeader();
            nameColumn.Text = "Název";
            nameColumn.TextAlign = HorizontalAlignment.Center;
            nameColumn.Width = 185;

            var valueColumn = new ColumnHeader();
            valueColumn.Text = "Váha";
            valueColumn.TextAlign = HorizontalAlignment.Center;
            valueColumn.Width = 65;

            listViewQualitativeData.Columns.Add(nameColumn);
            listViewQualitativeData.Columns.Add(valueColumn);
        }

        private void listViewCriteria_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                // With no selection, the inputs are disabled and the category box emptied.
                CleanSetForNoCriteriaSelected();
                ClearQualitativeBox();
            }
            else
            {
                Criterion? criterion = e.Item.Tag as Criterion;

                // Setting these controls raises their change handlers, which write the values back
                // into this criterion through Type and Weight. RawWeight must lie inside the
                // spinner's range, or NumericUpDown throws.
                comboBoxCriterionType.SelectedItem = criterion.Type;
                numericUpDownCriterionWeight.Value = (decimal)criterion.RawWeight;
                // nastavení toho, že lze upravovat jednotlivé hodnoty v informačním box pro kritéria
                SetupForSelectedCriterion();
                QualitativeCriterion? qualitativeCriterion = criterion as QualitativeCriterion;
                if (qualitativeCriterion != null)
                {
                    // Qualitative criteria keep a fixed goal and show their category list instead.
                    comboBoxCriterionType.Enabled = false;
                    groupBoxQualitativeData.Show();
                    if (listViewQualitativeData.Items.Count > 0)
                        listViewQualitativeData.Items[0].Selected = true;
                    numericUpDownCriterionCategory.Value = 1;

                    // Each row is tagged with the category's KeyValue object itself, so spinner
                    // edits change that category's weight in place.
                    for (int i = 0; i < qualitativeCriterion.Count; i++)
                    {
                        KeyValue<double> category = qualitativeCriterion.GetCategoryByIndex(i);
                        ListViewItem item = new ListViewItem(category.Key);
                        item.Tag = category;
                        item.SubItems.Add(category.Value.ToString());
                        listViewQualitativeData.Items.Add(item);
                    }
                    listViewQualitativeData.Update();
                }
                else
                {
                    // Other criteria hide the category box and allow choosing the goal.
                    groupBoxQualitativeData.Hide();
                    comboBoxCriterionType.Enabled = true;
                }
            }
        }

        // Metoda pomocná pro mazání atributů při nevybranném kritériu v listview
        private void CleanSetForNoCriteriaSelected()
        {
            // Only disables the inputs; their values stay until ClearQualitativeBox resets them.
            labelSelectedCriterion.Text = String.Empty;
            numericUpDownCriterionWeight.Enabled = false;
            comboBoxCriterionType.Enabled = false;

        }
        // Metoda pomocná pro nastavení dat při výběru kritéria v listview
        private void SetupForSelectedCriterion()
        {
            // Called only from the selection handler, while SelectedItems holds the newly selected
            // item.
            labelSelectedCriterion.Text = listViewCriteria.SelectedItems[0].Text;
            // pokud není zaškrnuté nechce se ohodnotit jednotlivá kritéria, pak je možné jejích editování
            if (!checkBoxAutoComputeWeight.Checked)
                numericUpDownCriterionWeight.Enabled = true;
            comboBoxCriterionType.Enabled = true;
        }

        // Metoda pomocná pro mazání a nastavení hodonot pokud je v listview kritéria vybrano kritérium jiného typu, než kvalitativní,
        // aby nepřekazily při zobrazování v okně
        private void ClearQualitativeBox()
        {
            // The selection is cleared first, so resetting the category spinner below finds no
            // selected row and writes into no category.
            listViewQualitativeData.SelectedItems.Clear();
            comboBoxCriterionType.SelectedIndex = 0;
            numericUpDownCriterionWeight.Value = 0;
            numericUpDownCriterionCategory.Value = 1;
            listViewQualitativeData.Items.Clear();
            listViewQualitativeData.Update();
            groupBoxQualitativeData.Hide();
        }

        private void numericUpDownCriterionWeight_ValueChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            // With no single selection, for example during ClearQualitativeBox, the spinner change
            // is not written anywhere.
            if (listViewCriteria.SelectedItems.Count == 1)
            {
                Criterion criterion = (Criterion)listViewCriteria.SelectedItems[0].Tag;
                // Writes the spinner value into the model and shows the model's Weight in the row.
                criterion.Weight = (double)((NumericUpDown)sender).Value;
                listViewCriteria.SelectedItems[0].SubItems[1].Text = criterion.Weight.ToString();
                listViewCriteria.Update();
            }
        }

        private void criterionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            // A null item (nothing chosen) is ignored.
            if (listViewCriteria.SelectedItems.Count == 1 && ((ComboBox)sender).SelectedItem != null)
            {
                Criterion criterion = (Criterion)listViewCriteria.SelectedItems[0].Tag;
                criterion.Type = (EnumCriterionGoal)((ComboBox)sender).SelectedItem;
            }
        }

        private void listViewQualitativeData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
                return;

            KeyValue<double>? selectedValue = e.Item.Tag as KeyValue<double>;
            if (selectedValue == null)
                return;

            // Assigning Value raises numericUpDownCriterionCategory_ValueChanged, which writes the
            // same value back into this category.
            numericUpDownCriterionCategory.Value = (decimal)selectedValue.Value;
        }

        private void numericUpDownCriterionCategory_ValueChanged(object sender, EventArgs e)
        {
            // Writes only when exactly one category row is selected.
            if (listViewQualitativeData.SelectedItems.Count != 1)
                return;

            KeyValue<double>? selectedValue = listViewQualitativeData.SelectedItems[0].Tag as KeyValue<double>;
            if (selectedValue == null)
                return;

            // Changes the category weight inside the qualitative criterion through the shared
            // KeyValue object, then mirrors it in the row.
            selectedValue.Value = (double)((NumericUpDown)sender).Value;
            listViewQualitativeData.SelectedItems[0].SubItems[1].Text = selectedValue.Value.ToString();
            listViewQualitativeData.Update();
        }

        private void listViewCriteria_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // podbarvení zaškrtnutého kritéria
            if (e.Item.Checked)
                e.Item.BackColor = SELECTED_ITEM_BACKGROUND;
            else
                e.Item.BackColor = Color.White;
        }

        private void checkBoxFlatTypeAll_CheckedChanged(object sender, EventArgs e)
        {
            // Nastavení kategorií bytu do modelu
            foreach (Control control in groupBoxFlatCategory.Controls)
            {
                if (!(control is CheckBox) || control == checkBoxFlatTypeAll)
                    continue;

                CheckBox? checkBox = control as CheckBox;
                if (checkBox == null)
                    continue;

                // Only Enabled changes; each box keeps its own tick. While the all box is ticked,
                // ButtonChooseRealEstate_Click counts every category as chosen.
                checkBox.Enabled = !checkBoxFlatTypeAll.Checked;
            }
        }

    }
}
