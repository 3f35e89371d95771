/*
 * Runs the chosen decision method and shows the outcome: the method list, a worker that asks the
 * controller for ranked variants, and the top three drawn as overlapping radar series with name
 * and link labels. RunMethod resets the labels and chart on the UI thread, reads the inputs, and
 * hands off to Evaluate on a new thread. Evaluate calls GetSortedOptimalVariantsByMethod and sends
 * DrawResult and the cleanup back through the captured dispatcher. The link for each result is the
 * part of the variant name after its first line break.
 */
using Sreality.Service;
using MultiCriteriaDecisionMaking.Serialize;
using MultiCriteriaDecisionMaking.Variants;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore;
using Sreality.Enums;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Utils;
using SkiaSharp;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Controller;
using System.Collections.ObjectModel;
using System.Reflection;
using static System.Net.Mime.MediaTypeNames;
using System.ComponentModel;
using System.Diagnostics;

namespace LorbeBex
{
    public partial class Form
    {
        private void EvaluateVariantsTab_Load()
        {
            polarChartVariants.BackColor = Color.WhiteSmoke;

            // Nastavení osy polarLineChart
            polarChartVariants.AngleAxes = new PolarAxis[]
            {
                    new PolarAxis
                    {
                        // One label per criterion, filled in DrawResult. MinStep 1 with
                        // ForceStepToMin gives every criterion its own spoke label.
                        Labels = new List<string>(),
                        MinStep = 1,
                        ForceStepToMin = true,
                        LabelsAngle = 0,
                        LabelsBackground = LiveChartsCore.Drawing.LvcColor.Empty,
                        SeparatorsPaint = new SolidColorPaint
                        {
                            Color = SKColors.LightSteelBlue,
                            StrokeThickness = 2,
                            PathEffect = new DashEffect(new float[] { 3, 3 })
                        },
                        LabelsRotation = LiveChartsCore.LiveCharts.CotangentAngle,
                        LabelsVerticalAlignment = LiveChartsCore.Drawing.Align.Middle
                    },
            };
            // Fixed hidden limits keep the radial scale the same between runs instead of fitting
            // it to each result.
            polarChartVariants.RadiusAxes = new PolarAxis[]
            {
                new PolarAxis
                {
                    IsVisible = false,
                    MinLimit = -0.05,
                    MaxLimit = 1.2,
                    MinStep = .1                       
                }
            };
            polarChartVariants.Update();

            // Nastavení defaultních hodnot pro labely
            labelStResult.Text = DEFAULT_RESULT;
            linkLabelStResult.Text = string.Empty;
            // Only link data starting with "http" is opened. ShellExecute hands it to the
            // system's default handler; the three labels share this rule.
            string startOfLink = "http";
            linkLabelStResult.LinkClicked += (sender, e) =>
            {
                string? link = e.Link.LinkData as string;
                if (!string.IsNullOrWhiteSpace(link) && link.StartsWith(startOfLink))
                    Process.Start(ShellExecute.StartInfo(link));
            };

            labelNdResult.Text = DEFAULT_RESULT;
            linkLabelNdResult.Text = string.Empty;
            linkLabelNdResult.LinkClicked += (sender, e) =>
            {
                string? link = e.Link.LinkData as string;
                if (!string.IsNullOrWhiteSpace(link) && link.StartsWith(startOfLink))
                    Process.Start(ShellExecute.StartInfo(link));
            };

            labelRdResult.Text = DEFAULT_RESULT;
            linkLabelRdResult.Text = string.Empty;
            linkLabelRdResult.LinkClicked += (sender, e) =>
            {
                string? link = e.Link.LinkData as string;
                if (!string.IsNullOrWhiteSpace(link) && link.StartsWith(startOfLink))
                    Process.Start(ShellExecute.StartInfo(link));
            };

            SetComboBoxMethod();
        }

        // Nastavení comboBoxu pro nabídnutí aplikaci metody pro "řešení problému"
        private void SetComboBoxMethod()
        {
            // The source is detached before the members are set and the list is rebuilt. The
            // auto-weight box calls this again whenever it changes.
            comboBoxMethod.DataSource = null;

            comboBoxMethod.DisplayMember = "Description";
            comboBoxMethod.ValueMember = "Value";

            // Keeps every EnumMethod, except those in the Ordinal category while the
            // auto-weight box is ticked. Each entry's text is its Description attribute, which
            // must exist or the ! dereference throws.
            comboBoxMethod.DataSource = Enum.GetValues(typeof(EnumMethod))
                .Cast<EnumMethod>()
                .Where(value => value.GetMethodCategory() != EnumMethodCategory.Ordinal || checkBoxAutoComputeWeight.Checked != true)
                .Select(value => new MethodValueDescription
                {
                    Description = (value.GetType().GetField(value.ToString())!.GetCustomAttribute(typeof(DescriptionAttribute)) as DescriptionAttribute)!.Description,
                    Value = value
                })
                .ToList();

            // Requires at least one method to survive the filter.
            comboBoxMethod.SelectedIndex = 0;
        }

        /// <summary>
        /// Row object for the method list: Description is shown, and RunMethod reads Value back.
        /// </summary>
        class MethodValueDescription
        {
            public EnumMethod Value { get; set; }
            public string? Description { get; set; }
        }

        // event: vyhodnot
        private void buttonEvaluate_Click(object sender, EventArgs e)
        {
            // No variants means the last load matched nothing, so evaluation is not started.
            if (controller.Variants.Count ==0)
            {
                ShowError("Načtěte, prosím, znovu varianty. Vypadá to, že jste si zvolily na úvodním tabu filtr, který neodpovídá žádnému bytu na trhu.");
            }
            else
                RunMethod();
        }

        // Metoda vyslediku
        private void RunMethod()
        {
            if (!IsDataLoaded)
                return;
            // Keeps the user on the result tab until Evaluate unlocks it.
            lockedPage = 2;
            SetDataLoadingState(true);
            labelStResult.Text = RESULT_IS_EVALUATING;
            linkLabelStResult.Links.Clear();
            labelNdResult.Text = RESULT_IS_EVALUATING;
            linkLabelNdResult.Links.Clear();
            labelRdResult.Text = RESULT_IS_EVALUATING;
            linkLabelRdResult.Links.Clear();
            // Clears the previous run's spoke labels and series before the worker starts.
            polarChartVariants.AngleAxes.First().Labels.Clear();
            ((ObservableCollection<ISeries>)polarChartVariants.Series).Clear();
            polarChartVariants.Update();
            // Both inputs are read here on the UI thread and passed to the worker, so it never
            // reads controls.
            EnumMethod? method = (comboBoxMethod.SelectedItem as MethodValueDescription)?.Value;
            bool autoComputeWeight = checkBoxAutoComputeWeight.Checked;
            Thread thread = new(() =>
            {
                Evaluate(this, method, autoComputeWeight);
            });
            thread.Start();
        }

        // Jádro aloritmu
        private void Evaluate(Control dispUI, EnumMethod? method, bool autoComputeWeight = false)
        {
            List<Variant>? result = null;
            List<Criterion>? criteria = null;
            try
            {
                // Without a method, the labels are restored and the UI unlocked right away on the UI
                // thread.
                if (!method.HasValue)
                {
                    dispUI.Invoke(() =>
                    {
                        UpdateResultTextAfterLoad();
                        SetDataLoadingState(false);
                    });
                    return;
                }
                (result, criteria) = controller.GetSortedOptimalVariantsByMethod(method, autoComputeWeight);
            }
            catch (Exception ex)
            {
                // On failure, result stays null; the error is shown and the UI unlocked on the UI
                // thread, and the check below then returns.
                dispUI.Invoke(() =>
                {
                    UpdateResultTextAfterLoad();
                    ShowError(ex.Message);
                    SetDataLoadingState(false);
                });
            }
            if (result == null)
                return;

            // All drawing and label changes happen on the UI thread.
            dispUI.Invoke(() =>
            {
                DrawResult(result, criteria);         
                UpdateResultTextAfterLoad();
                SetDataLoadingState(false);
            });
        }
        // Metoda pro vykresleni výsledků do polardiagramu
        private void DrawResult(List<Variant> result, List<Criterion> criteria)
        {
            var angleAxis = polarChartVariants.AngleAxes.First();

            angleAxis.Labels.Clear();
            // Spoke order follows the criteria list; the series values below use the same order.
            criteria.ForEach(criterion => angleAxis.Labels.Add(criterion.Name));
            
            polarChartVariants.Series = new ObservableCollection<ISeries>();

            // numberOfVariants is the 1-based rank of the variant being drawn, and numberOfAll
            // caps the output at three.
            int numberOfVariants = 1;
            int numberOfAll = 3;

            int numberOfCriteria = criteria.Count;
            // Pokud je kritérií více než čtyři, mění se rotace popisků
            if (numberOfCriteria > 4)
            {
                angleAxis.LabelsRotation = LiveChartsCore.LiveCharts.CotangentAngle;
                angleAxis.LabelsVerticalAlignment = LiveChartsCore.Drawing.Align.Middle;
            }
            else
            {
                angleAxis.LabelsRotation = 0;
                angleAxis.LabelsVerticalAlignment = LiveChartsCore.Drawing.Align.End;
            }

            foreach (Variant variant in result)
            {
                ObservableCollection<double> weights = new ObservableCollection<double>();

                // Each point is the variant's NormalizeWeight for that criterion, or 0 when the
                // value is missing.
                criteria.ForEach(criterion => weights.Add(variant.GetCriterionValueOrDefault(criterion.Name).NormalizeWeight ?? 0));

                // Rank 1 is blue, rank 2 green, and rank 3 red.
                SKColor colorOfVariant = numberOfVariants switch
                {
                    1 => SKColors.DodgerBlue,
                    2 => SKColors.LimeGreen,
                    _ => SKColors.Red,
                };

                // With one or two criteria, the closed shape collapses to a point or a line, so
                // thick strokes and point markers keep it visible.
                PolarLineSeries<double> polarLineSeries = new()
                {
                    Values = weights,
                    GeometryFill = criteria.Count <= 2 ? new SolidColorPaint(colorOfVariant) : null,
                    GeometryStroke = criteria.Count <= 2 ? new SolidColorPaint(colorOfVariant) { StrokeThickness = 8 } : null,
                    Stroke = criteria.Count <= 2 ? new SolidColorPaint(colorOfVariant) { StrokeThickness = 8 } : new SolidColorPaint(colorOfVariant),
                    Fill = new SolidColorPaint(colorOfVariant.WithAlpha(WIDTH_OF_WEIGHT_COLUMN)),
                    LineSmoothness = 0,
                    IsClosed = true,
                    Name = $"{numberOfVariants}. varianta:"
                };

                ((ObservableCollection<ISeries>)polarChartVariants.Series).Add(polarLineSeries);

                // Přepsání odkazů podle pořadí variant (aplikace zobrazuje maximálně 3)
                int breakLinePosition = variant.Name.IndexOf('\n');
                // Example: for the name "A\nB", the label shows A and the link data is B. A name
                // without '\n' leaves the link empty, which the click handler ignores.
                string variantName;
                string linkFlat = string.Empty;
                if (breakLinePosition != -1)
                {
                    variantName = variant.Name.Substring(0, breakLinePosition);
                    breakLinePosition++; //shitfted to the next char position
                    linkFlat = variant.Name.Substring(breakLinePosition, variant.Name.Length - breakLinePosition);
                }
                else
                {
                    variantName = variant.Name;
                }
                switch (numberOfVariants)
                {
                    case 1:
                        labelStResult.Text = variantName;
                        linkLabelStResult.Text = SREALITY_LINK;
                        // The link spans the whole text and carries the variant's link as LinkData
                        // for the click handler.
                        linkLabelStResult.Links.Add(0, SREALITY_LINK.Length, linkFlat);
                        break;
                    case 2:
                        labelNdResult.Text = variantName;
                        linkLabelNdResult.Text = SREALITY_LINK;
                        linkLabelNdResult.Links.Add(0, SREALITY_LINK.Length, linkFlat); 
                        break;
                    case 3:
                        labelRdResult.Text = variantName;
                        linkLabelRdResult.Text = SREALITY_LINK;
                        linkLabelRdResult.Links.Add(0, SREALITY_LINK.Length, linkFlat);
                        break;
                }

                numberOfVariants++;
                // Stops after the third variant. With fewer variants, the unused labels keep the
                // placeholder until UpdateResultTextAfterLoad resets them.
                if (numberOfVariants > numberOfAll)
                    break;
            }

            polarChartVariants.Update();
        }

        // Metoda update labelLink do defaultního stavu pokud je aktivní načítání
        // pro nastavení počátečních hodnot.
        private void UpdateResultTextAfterLoad()
        {
            // Any label still showing the placeholder was not filled, because of too few variants,
            // an error or no method. It is reset to DEFAULT_RESULT with its link removed.
            if (labelStResult.Text == RESULT_IS_EVALUATING)
            {
                linkLabelStResult.Text = String.Empty;
                linkLabelStResult.Links.Clear();
                labelStResult.Text = DEFAULT_RESULT;
            }
            if (labelNdResult.Text == RESULT_IS_EVALUATING)
            {
                linkLabelNdResult.Text = String.Empty;
                linkLabelNdResult.Links.Clear();
                labelNdResult.Text = DEFAULT_RESULT;
            }
            if (labelRdResult.Text == RESULT_IS_EVALUATING)
            {
                linkLabelRdResult.Text = String.Empty;
                linkLabelRdResult.Links.Clear();
                labelRdResult.Text = DEFAULT_RESULT;
            }
        }

        private void buttonPrintResult_Click(object sender, EventArgs e)
        {
            // Exports the controller's last evaluated ranking through ExcelSerialization, on the
            // UI thread. A failed save or start of the viewer is shown.
            try
            {
                ExcelSerialization.SerializeLastEvaluatedOptimalVariantsToExcel(this.controller);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }
    }
}
