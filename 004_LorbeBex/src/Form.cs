/*
 * Tears down the form's event wiring and runs the chosen decision method when the compute button
 * is clicked. Dispose detaches the handlers on the grids, combo boxes, chart and comparison table,
 * then calls the base disposal. The click handler hides the result controls and computes off the
 * UI thread, using appInput when it is set and otherwise an event simulation. It then reads
 * appOutput to fill the location combo box and the comparison table, and shows the controls again
 * in every case.
 */
using System.ComponentModel;

using LiveChartsCore;
using LiveChartsCore.Defaults;

using LiveChartsCore.Kernel;

using MultiCriteriaDecisionMaking;
using MultiCriteriaDecisionMaking.Alternative;
using MultiCriteriaDecisionMaking.Category;
using MultiCriteriaDecisionMaking.Database;
using MultiCriteriaDecisionMaking.Input;

namespace LorbeBex
{
    public partial class Form : System.Windows.Forms.Form
    {
        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components is not null)
            {
                this.components.Dispose();
            }

            // These handlers are detached on every Dispose call, not only when disposing is true,
            // and always before base.Dispose runs.
            this.dataGridViewAlternatives.CellValueChanged -= this.OnDataGridViewAlternativesCellValueChanged;
            this.comboBoxWeight.SelectedIndexChanged -= this.OnComboBoxWeightSelectedIndexChanged;
#pragma warning disable CS0618
            this.charts.OnDataPointerDown = null!;
#pragma warning restore CS0618

            this.dateTimePickerDateFrom.ValueChanged -= this.DateTimePickerDateFrom_ValueChanged;
            this.dateTimePickerDateTo.ValueChanged -= this.DateTimePickerDateTo_ValueChanged;
            this.comboBoxLocation.SelectedIndexChanged -= this.OnComboBoxLocationSelectedIndexChanged;
            this.tableComparison.OnHeadingClick = null!;

            this.comboBoxCategoryType.SelectedIndexChanged -= this.ComboBoxCategoryType_SelectedIndexChanged;
            this.listBoxCategories.ItemCheck -= this.ListBoxCategories_ItemCheck;
            this.dataGridViewInputMatrix.CellValueChanged -= this.OnDataGridViewInputMatrixCellValueChanged;

            this.buttonCompute.Click -= this.OnButtonComputeClick;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Pairs an EnumMethod with its display text. OnButtonComputeClick reads the algorithm
        /// combo box's selected item as this type.
        /// </summary>
        private class MethodValueDescription
        {
            public MultiCriteriaDecisionMaking.Enums.EnumMethod Value { get; set; }

            public string Description { get; set; } = null!;
        }

        private async void OnButtonComputeClick(object? sender, EventArgs e)
        {
            // An empty selection or an item of another type shows a message and returns before any
            // control is changed.
            if (this.comboBoxAlgorithm.SelectedItem is not MethodValueDescription description)
            {
                MessageBox.Show($"Please select one of the available algorithms.", Text);

                return;
            }

            MultiCriteriaDecisionMaking.Enums.EnumMethod method = description.Value;
            // Only index 1 means the weights are computed automatically. Any other index,
            // including -1 for no selection, uses the stored weights.
            bool autoComputeWeight = this.comboBoxWeight.SelectedIndex == 1;

            // The dispatcher is captured on the thread that raised the click. Invoke from that
            // same thread runs the action at once, in order.
            System.Windows.Threading.Dispatcher dispUI = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            void ExecuteOnUI(Action action) => dispUI.Invoke(action);

            ExecuteOnUI(() => this.buttonCompute.Enabled = false);
            ExecuteOnUI(() => this.labelLoading.Visible = true);
            ExecuteOnUI(() => this.chart.Visible = false);
            ExecuteOnUI(() => this.comboBoxCategoryType.Visible = false);
            ExecuteOnUI(() => this.listBoxCategories.Visible = false);
            ExecuteOnUI(() => this.tableComparison.Visible = false);
            ExecuteOnUI(() => this.tableComparison.Rows.Clear());

            try
            {
                if (this.appInput is not null)
                {
                    // In auto mode criterionWeight stays null. Otherwise it is read over the
                    // database's full date range, and the success flag is discarded.
                    if (this.appInput.Weight is null)
                    {
                        IList<double>? criterionWeight = null;
                        if (!autoComputeWeight)
                        {
                            _ = Database.TryGetCriteriaWeight(Database.MinDate, Database.MaxDate, out criterionWeight);
                        }

                        // Task.Run moves the computation off the UI thread. The await then resumes
                        // on the UI context.
                        await Task.Run(() => this.appInput.Compute(method, criterionWeight));
                    }
                    else
                    {
                        await Task.Run(() => this.appInput.Compute(method));
                    }
                }
                else
                {
                    // Without input, the simulation runs with no reference alternative, and its
                    // result becomes appOutput.
                    this.appOutput = await Task.Run(() => EventSimulation.Compute(method, setReferenceAlternative: null));
                }

                ExecuteOnUI(() => this.comboBoxLocation.Items.Clear());
                // i counts only the non-null locations that were added, so each Value matches its
                // combo position. For example, locations A, null, B give Values 0 and 1.
                int i = 0;
                foreach (string location in this.appOutput!.Locations)
                {
                    if (location is null)
                    {
                        continue;
                    }

                    // Invoke is synchronous, so the lambda reads i before the increment below.
                    ExecuteOnUI(() => this.comboBoxLocation.Items.Add(new { Value = i, Text = location }));

                    _ = this.tableComparison.AddHeading(location, widthHeading: 1, widthCells: 4);
                    ExecuteOnUI(() => this.tableComparison.Rows.Add(location));

                    i += 1;
                }

                // Setting index 0 raises SelectedIndexChanged. If no location was added, it
                // throws, and the catch below handles it.
                this.comboBoxLocation.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"An error occurred while computing with {description.Description}: {ex.Message} {ex.StackTrace}", Text);
            }
            finally
            {
                // This block runs after success or failure. It also disables the input matrix grid
                // after any compute attempt.
                ExecuteOnUI(() => this.labelLoading.Visible = false);

                ExecuteOnUI(() => this.buttonCompute.Enabled = true);
                ExecuteOnUI(() => this.dataGridViewInputMatrix.Enabled = false);
                ExecuteOnUI(() => this.labelWeight.Text = $"Weight ({description.Description})");

                ExecuteOnUI(() => this.chart.Visible = true);

                ExecuteOnUI(() => this.comboBoxCategoryType.Visible = true);
                ExecuteOnUI(() => this.listBoxCategories.Visible = true);

                ExecuteOnUI(() => this.tableComparison.Visible = true);
            }
        }

        }
}
