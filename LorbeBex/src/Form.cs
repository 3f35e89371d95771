/*
 * Drives the first tab and the form's lifecycle: the user picks one region on a heat map, enters
 * an optional price range that is reformatted with group separators as they type, and ticks flat
 * categories. Those choices then load matching listings into the shared DecisionController on a
 * background thread. The constructor wires the map, the category boxes and the other tabs, and can
 * restore a saved request and saved criterion weights from two CSV files. The lockedPage field
 * gates tab switching: it stays 0 until a load finishes, is 2 during an evaluation, and -1 frees
 * every tab. On closing, the request and weights are written back unless no load has finished yet.
 */
using LiveCharts.Wpf;
using LiveCharts.WinForms;
using LiveChartsCore;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;
using LiveChartsCore.SkiaSharpView.WinForms;
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Serialize;
using MultiCriteriaDecisionMaking.Utils;
using MultiCriteriaDecisionMaking.Variants;
using Sreality.Enums;
using Sreality.Service;
using Sreality.Utils;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static System.Net.Mime.MediaTypeNames;

namespace LorbeBex
{
    public partial class Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Single model shared by all partial files. List items on the criteria tab tag its
        /// Criterion objects directly, so UI edits change it in place.
        /// </summary>
        private DecisionController controller;

        /// <summary>
        /// Id of the one chosen map region, or empty before any click. It is the key into the heat
        /// map and also the Location of the listing request.
        /// </summary>
        private String selectedLand;

        /// <summary>
        /// Both files are read at start-up and written on close. The request file holds one line in
        /// the form region,min,max,tag1|tag2, written in Form_FormClosing and parsed in the
        /// constructor.
        /// </summary>
        private const string PATH_TO_WEIGHTS = "./weights.csv";
        private const string PATH_TO_REQUEST = "./request.csv";

        /// <summary>
        /// Index of the only tab the user may switch to. Any negative value unlocks all tabs (see
        /// mainTabControl_Selecting).
        /// </summary>
        private int lockedPage;
        /// <summary>
        /// Heat values for the selected and unselected region. With the white-to-dark gradient set
        /// in GeoMap_Load, the selected region is drawn at the dark end.
        /// </summary>
        private const int SELECTED_LAND_VALUE = 1;

        private const int DEFAULT_LAND_VALUE = 0;
        /// <summary>
        /// Parsed price bounds, null when the box is empty. ChooseRealEstatesTabPageValidator fills
        /// them and the background load reads them.
        /// </summary>
        private long? minPrice;
        private long? maxPrice;

        /// <summary>
        /// Besides the column width, DrawResult passes this value as the alpha of the radar series
        /// fill.
        /// </summary>
        private const int WIDTH_OF_WEIGHT_COLUMN = 90;
        private const string DEFAULT_RESULT = "---";

        /// <summary>
        /// Placeholder shown in the three result labels while a method runs.
        /// UpdateResultTextAfterLoad compares against this exact text to find labels that were
        /// never filled.
        /// </summary>
        private const string RESULT_IS_EVALUATING = "Výpočet probíhá...";
        private const string SREALITY_LINK = "Přejít na Sreality.cz";
        /// <summary>
        /// Removes all whitespace, including separators inserted by the price formatting, before
        /// the text is parsed as a number.
        /// </summary>
        private static readonly Regex sWhitespace = new Regex(@"\s+");

        private Color SELECTED_ITEM_BACKGROUND = Color.FromArgb(161, 179, 186);

        public Form()
        {
            InitializeComponent();

            controller = new DecisionController();

            selectedLand = string.Empty;
            lockedPage = 0;

            // Splits the tab strip evenly for the fixed tab size mode. With width 935 and 3 tabs:
            // 935 / 3 - 1 = 311 - 1 = 310 pixels per tab. The height is one line of the tab font with
            // padding; a height of 0 would leave the tabs invisible under Mono.
            mainTabControl.ItemSize = new Size(mainTabControl.Width / mainTabControl.TabCount-1, mainTabControl.Font.Height + 8);

            GeoMap_Load();

            GroupBoxFlatCategory_Load();

            // Criteria must exist in the controller before saved state is applied and before the
            // criteria list is built from them.
            SrealityService.CreateDefaultCriteria(controller);
            // Restoring is offered only when both files exist.
            if (File.Exists(PATH_TO_REQUEST) && File.Exists(PATH_TO_WEIGHTS))
            {
                DialogResult result = MessageBox.Show("Přejete si načíst poslední uložený stav?",
                                     "načtení satvu", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    canBeLoad = true;
                    var firstLine = File.ReadLines(PATH_TO_REQUEST).First();
                    // Fields are taken by position: 0 is the region id, 1 and 2 are the min and
                    // max price texts, and 3 holds the pipe-separated category tags.
                    var contentArray = firstLine.Split(',');
                    // Sets the heat directly and records the region as selected, so a later map
                    // click resets it like any other selection.
                    geoMap.HeatMap[contentArray[0]] = SELECTED_LAND_VALUE;
                    selectedLand = contentArray[0];
                    textBoxMinPrice.Text = contentArray[1];
                    textBoxMaxPrice.Text = contentArray[2];
                    var categoryArray = contentArray[3].Split('|');
                    // Every control in this group is a check box, including the all box, so a
                    // saved tag "all" ticks that box again as well.
                    foreach (var item in groupBoxFlatCategory.Controls)
                    {
                        CheckBox checkBox = item as CheckBox;    
                        if(categoryArray.Contains(checkBox.Tag?.ToString()))
                            checkBox.Checked = true;
                    }
                }
            }
            // Order matters here. These set up the detail controls and the category list, and
            // listViewCriteria_Load fills the criteria list, which must exist before the worker
            // below ticks its items.
            CriterionDetail_Load();
            listViewQualitativeData_Load();
            listViewCriteria_Load();
            // Loads saved weights into the controller, then ticks every listed criterion marked as
            // measuring on the UI thread. Each tick raises ItemChecked, which refreshes the weight
            // column and the row colour.
            Thread t = (new Thread(() =>
            {
                CriteriaWeightsSerialization.LoadWeightsOfCriteria(controller, PATH_TO_WEIGHTS);
                foreach (var i in listViewCriteria.Items)
                {
                    ListViewItem? item = (ListViewItem)i;
                    Criterion? criterion = item?.Tag as Criterion;
                    if(criterion != null && item != null  && criterion.IsMeasuring)
                    {
                        Invoke(() => item.Checked = true);
                    }    
                }
            }));
            // The worker runs only when the user accepted the restore, once the form is shown and
            // the constructor no longer uses the controller.
            if(canBeLoad)
                Shown += (_, _) => t.Start();
            
            // Sets up the result tab and fills the method list, which depends on the state of
            // checkBoxAutoComputeWeight.
            EvaluateVariantsTab_Load();
        }

        private void mainTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // momentálně možnost uzamknou uživatele v prvním tabu nebo je odemknout
            if (lockedPage >= 0)
            {
                // Example: during a load lockedPage is 0, so clicking the criteria tab is refused.
                // After SetDataLoadingState(false) sets -1, any tab may be chosen.
                if (e.TabPageIndex != lockedPage)
                {
                    e.Cancel = true; // zamkne přechod na jiný tab
                }
            }
        }

        private void ShowError(string text, string title = "Error")
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowInformation(string text, string title = "Informace")
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void GeoMap_Load()
        {
            // Heat maps
            Dictionary<string, double> heats = new Dictionary<string, double>();
            // Every known location starts at heat 0. Only ids present in this dictionary react to
            // clicks.
            foreach (string id in EnumLocation.LocationIds)
            {
                heats[id] = DEFAULT_LAND_VALUE;
            }

            geoMap.HeatMap = heats;
            geoMap.Source = EnumLocation.MapPath;
            geoMap.GradientStopCollection = new System.Windows.Media.GradientStopCollection
            {
                new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 0),
                new System.Windows.Media.GradientStop(System.Windows.Media.Colors.DarkSlateGray, 1)
            };

            geoMap.DefaultLandFill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            geoMap.LandStroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            geoMap.LandStrokeThickness = 0.5D;

            geoMap.LandClick += GeoHeatMap_LandClick;

            geoMap.EnableZoomingAndPanning = false;
            geoMap.BackColor = Color.Transparent;
            geoMap.BackColorTransparent = true;
            // The map is placed on the first tab here, after it is configured.
            chooseRealEstatesTabPage.Controls.Add(geoMap);
        }

        private void GeoHeatMap_LandClick(object sender, LiveCharts.Maps.MapData mapData)
        {
            Dictionary<string, double> heats = geoMap.HeatMap;
            // Clicks on shapes outside the known id set are ignored.
            if (!heats.ContainsKey(mapData.Id))
                return;

            LiveCharts.Wpf.GeoMap? wpfGeoMap = geoMap.Child as LiveCharts.Wpf.GeoMap;

            if (wpfGeoMap != null)
            {
                // The previous region is reset first, so only one region is ever marked.
                if (!string.IsNullOrEmpty(selectedLand))
                    heats[selectedLand] = DEFAULT_LAND_VALUE;

                selectedLand = mapData.Id;
                // The old region was reset just above, so the clicked one normally reads 0 and
                // becomes 1. Clicking the selected region again keeps it selected; a click only
                // moves the selection and never clears it.
                wpfGeoMap.UpdateKey(mapData.Id, heats[mapData.Id] == DEFAULT_LAND_VALUE ? SELECTED_LAND_VALUE : DEFAULT_LAND_VALUE);
            }
        }

        private void GroupBoxFlatCategory_Load()
        {

            // Počítáme s tím, že první sloupeček (+1 sloupec) bude ve sloupecích jeden větší
            int numberOfColumns = EnumFlatCategory.FlatCategories.Count/2 +1;
            // One column is added beyond half the count, leaving room for the designer's all box.
            // Example with 10 categories in the 794 by 124 box: 6 columns, width 132, horizontal
            // step 132 - 132 / 6 = 110, row offset 62 - 31 = 31.
            int widthForOneColumn = groupBoxFlatCategory.Width / numberOfColumns;
            int hightForColumn = groupBoxFlatCategory.Height / 2;
            int paddingFromRight = widthForOneColumn - widthForOneColumn / numberOfColumns;
            int positionX = 0;
            int paddingFromTop = hightForColumn - hightForColumn / 2;
            int positionY = paddingFromTop;
            // Vygenerování check boxu pro jednotlivé kategorie
            EnumFlatCategory.FlatCategories.ForEach(flatCategory =>
            {
                CheckBox checkBox = new CheckBox();
                checkBox.Text = flatCategory.Value;
                checkBox.Tag = flatCategory.Key;
                checkBox.AutoSize = true;
                // Pokud je daný index na liché pozici jdeme o sloupec dál a bereme v potaz padding od shora

                if ((groupBoxFlatCategory.Controls.Count - 1) % 2 == 0)
                {
                    positionX += paddingFromRight;
                    positionY = paddingFromTop;
                }
                else
                {
                    positionY += paddingFromTop;
                }

                checkBox.Location = new Point(positionX, positionY);
                groupBoxFlatCategory.Controls.Add(checkBox);
            });
        }
        /// <summary>
        /// Set when the user accepts the restore. It gates the weight-loading worker and is cleared
        /// after the first successful load.
        /// </summary>
        private bool canBeLoad = false;
        /// <summary>
        /// False while a load or an evaluation runs. Both buttons return early then, so a second
        /// worker is never started.
        /// </summary>
        private bool IsDataLoaded = true;
        private void SetDataLoadingState(bool isLoading)
        {
            // Only the end of loading unlocks the tabs; at the start, lockedPage keeps the value
            // the caller just set.
            if(isLoading == false)
                lockedPage = -1;
            IsDataLoaded = !isLoading;

            buttonChooseRealEstate.Enabled = !isLoading;
            buttonChooseRealEstate.ForeColor = SystemColors.ControlLightLight;
            buttonChooseRealEstate.Text = isLoading ? "Načítám..." : "Vybrat";

            // Repaints the button at once so the new text shows before the handler goes on.
            buttonChooseRealEstate.Update();
        }

        private void ButtonChooseRealEstate_Click(object sender, EventArgs e)
        {
            if (!IsDataLoaded)
                return;

            List<string> flatCategoryIds = new List<string>();

            // Nastavení kategorií bytu do modelu
            QualitativeCriterion? category = controller.GetCriterion(EnumFlatCategory.Name) as QualitativeCriterion;
            // The model's category list is updated before validation, because the validator checks
            // its count.
            foreach (Control control in groupBoxFlatCategory.Controls)
            {
                if (!(control is CheckBox) || control == checkBoxFlatTypeAll)
                    continue;

                CheckBox? checkBox = control as CheckBox;
                if (checkBox == null)
                    continue;

                // Pokud uživatel zaškrtnul check box
                if (checkBox.Checked == true || checkBoxFlatTypeAll.Checked == true)
                {
                    flatCategoryIds.Add(checkBox.Tag?.ToString());
                    // Přidání nastavené kategorie do seznamu podle názvu check boxu
                    category?.TryAddCategory(checkBox.Text, 1);
                }
                else
                {
                    // Odstranění známby jako polsedně vybrané
                    category?.TryRemoveCategory(checkBox.Text);
                }
            }

            if (!ChooseRealEstatesTabPageValidator())
                return;

            groupBoxFlatCategory.Focus();

            lockedPage = 0; // zamkne na prvním tabu
            SetDataLoadingState(true);
            listViewCriteria.SelectedItems.Clear();
            CleanSetForNoCriteriaSelected();
            groupBoxQualitativeData.Hide();
            // Because the lambda is async, the thread ends at the first await and the rest
            // continues elsewhere. That is why every control change below goes through Invoke.
            Thread thread = new(async () =>
            {
                FlatParameter parameter = new FlatParameter()
                {
                    MinPrice = minPrice,
                    MaxPrice = maxPrice,
                    Location = selectedLand,
                    CategoriesList = flatCategoryIds
                };
                try
                {
                    await SrealityService.LoadListOfFlatsForSaleFromSrealityAsync(controller, parameter);
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message, "Error");
                    return;
                }
                finally
                {
                    // Runs on success and on failure, so the button and the tab lock are always
                    // restored. After a failure, the return skips the tab switch.
                    Invoke(() =>
                    {
                        SetDataLoadingState(false);
                    });
                }
                if(canBeLoad == true)
                {
                    canBeLoad = false;
                }
                // This runs after the unlock in finally, so mainTabControl_Selecting lets the
                // criteria tab be shown.
                Invoke(() =>
                {
                    // Posun do dalšího tabu
                    mainTabControl.SelectedTab = criteriaTab;
                });
                ShowInformation($"Data jsou načtena. Načteno bylo {controller.Variants.Count()} nemovitostí", "Informace");
            });
            thread.Start();
        }

        /// <summary>
        /// Empty text is valid and gives null, meaning no bound. Otherwise the text must parse as a
        /// non-negative long. Examples: "2500000" gives 2500000, "-5" gives false, "" gives true
        /// with null.
        /// </summary>
        private bool IsPriceSetCorrectly(string? text, out long? price)
        {
            bool isPriceSetted = true;
            price = null;
            if (!string.IsNullOrEmpty(text))
            {
                isPriceSetted = long.TryParse(text, out long priceValue);
                if(!isPriceSetted) return false;
                if (priceValue < 0) return false;
                price = priceValue;
            }
            return isPriceSetted;
        }

        // Kontrola zadaných hodnot na prvním tabu
        private bool ChooseRealEstatesTabPageValidator()
        {
            // Returns false without a message when a price does not parse. The remaining checks
            // explain themselves to the user.
            string priceText = sWhitespace.Replace(textBoxMinPrice.Text, string.Empty);
            if (!IsPriceSetCorrectly(priceText, out minPrice))
                return false;

            priceText = sWhitespace.Replace(textBoxMaxPrice.Text, string.Empty);
            if (!IsPriceSetCorrectly(priceText, out maxPrice))
                return false;

            // Equal bounds are rejected too: 3000000 and 3000000 fails.
            if (minPrice.HasValue && maxPrice.HasValue && minPrice.Value >= maxPrice.Value)
            {
                ShowError("Minimální cena musí být nižší než maximální.", "Cena");
                return false;
            }

            if (string.IsNullOrEmpty(selectedLand))
            {
                ShowError("Vyberte, prosím, lokalitu hledaného bytu", "Lokalita");
                return false;
            }

            QualitativeCriterion? category = controller.GetCriterion(EnumFlatCategory.Name) as QualitativeCriterion;
            if (category == null || category.Count == 0)
            {
                ShowError("Typ/y bytu musí být vybrán/y.", "Typ");
                return false;
            }

            return true;
        }

        private void TextBoxPrice_TextChanged(object sender, EventArgs e)
        {
            // formatting of price
            TextBox textBox = (TextBox)sender;
            // Keeps only digits and whitespace, then reformats the number and moves the caret by
            // the count of characters that formatting added.
            int previousSelectionStart = textBox.SelectionStart;
            string textOfTextBoxBeforeFormat = textBox.Text;
            Match m = Regex.Match(textBox.Text, @"(^([\d\s]*)$)");
            // On any other character the match fails, m.Value is empty and the box is cleared.
            // Setting Text raises this handler again with the new text.
            if (!m.Success || m.Value.Length != textBox.Text.Length) 
            {
                textBox.Text = m.Value;
                return;
            }
            // Text change from white space to number is missing, that is the reason for checking length
            string strippedValue = textBox.Text.Trim();
            // Each change re-parses the already formatted text, so the pattern above must accept
            // the separator this format inserts.
            string convertedToPriceValue = string.IsNullOrWhiteSpace(strippedValue) ? string.Empty : string.Format("{0:#,##0}", double.Parse(strippedValue));
            textBox.Text = convertedToPriceValue;
            // Example: the text "1234" with the caret at 4 formats to a 5-character text, so the
            // caret moves to 4 + (5 - 4) = 5, still right after the last digit.
            textBox.SelectionStart = previousSelectionStart > convertedToPriceValue.Length ? convertedToPriceValue.Length
                    : (previousSelectionStart + Math.Max( 0, convertedToPriceValue.Length - textOfTextBoxBeforeFormat.Length));
        }

        private void textBoxPrice_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Handling separate keys
            if (textBox.SelectionStart == textBox.Text.Length || textBox.SelectionLength != 0)
                return;
            if (e.KeyData == Keys.Delete)
            {
                // When the next character is a separator, the caret steps over it so Delete
                // removes the digit after it. Otherwise it would remove the separator, which
                // formatting puts back.
                bool isDeletedSpace = IsRemovedCharWhiteSpace(textBox.SelectionStart, textBox);
                // If the next removed character will be a separator we need to increment the cursor position
                if (isDeletedSpace)
                    textBox.SelectionStart = Math.Min(textBox.Text.Length, textBox.SelectionStart + 1);
            }
        }

        private void textBoxPrice_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Runs after TextChanged has reformatted the text, so the caret is corrected against
            // the new layout.
            if (e.KeyData == Keys.Back)
            {
                if (textBox.SelectionStart == 0 || textBox.SelectionLength != 0)
                    return;
                bool isDeletedSpace = IsRemovedCharWhiteSpace(textBox.SelectionStart - 1, textBox);
                int additionalDecrement = 0;
                // Lengths 3, 7, 11… mean the digit count is a multiple of three, so a separator
                // was just dropped. Example: "1 234" with Backspace after the 2 gives "134" with
                // the caret at 2; the extra step moves it to 1, right after the 1.
                if (textBox.Text.Length % 4 == 3 && !isDeletedSpace)
                {
                    if (textBox.SelectionStart != textBox.Text.Length || isLastButOne)
                        additionalDecrement = 1;
                }
                // if next removed character is space decrment the caret position
                if (!isDeletedSpace)
                    textBox.SelectionStart = Math.Min(textBox.Text.Length, textBox.SelectionStart -additionalDecrement);
            }
            else if (e.KeyData == Keys.Delete)
            {
                // Same length rule for Delete: when a separator disappeared, the caret moves one
                // place left.
                var additionalDecrement = textBox.Text.Length % 4 == 3 ? 1 : 0; 
                textBox.SelectionStart = Math.Max(0, textBox.SelectionStart - additionalDecrement);
            }
        }
        private void textBoxPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks every printable character except digits. Control keys such as Backspace pass
            // through.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
            TextBox textBox = (TextBox)sender;
            if (textBox.SelectionStart == 0 || textBox.SelectionLength != 0)
                return;

            if(e.KeyChar == 8)
            {
                // Records, before Backspace is applied, whether the caret sat just before the last
                // character; KeyUp reads this.
                isLastButOne = textBox.Text.Length - 1 == textBox.SelectionStart;
                bool isDeletedSpace = IsRemovedCharWhiteSpace(textBox.SelectionStart - 1, textBox);
                // When Backspace would hit a separator, the caret steps left first, so the digit
                // in front of it is removed instead.
                if (isDeletedSpace)
                    textBox.SelectionStart = Math.Max(0, textBox.SelectionStart - 1);
            }
        }

        private bool IsRemovedCharWhiteSpace(int position, TextBox textBox)
        {
            // Callers guard the text ends first, since the position must index an existing
            // character.
            return Regex.Match(textBox.Text[position].ToString(), @"[\s]").Success;
        }

        private bool isLastButOne = false;

        // Metoda je volaná při ukončování okna programu
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // pokud se aplikace zavírá z tabu 0 (na tom se ještě nepracovalo) nebude se ukládat žádný request na API
            if (lockedPage == 0)
                return;

            // Only reached after a load has finished, when lockedPage is no longer 0.
            DialogResult result = MessageBox.Show("Přejete si uložit aktuální stav?",
                                     "uložení satvu", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;
            try
            {
                // Builds the same pipe-joined tag list that the constructor parses. The all box's
                // tag is included when it is ticked.
                var categoryIDString = new StringBuilder();
                foreach (Control control in groupBoxFlatCategory.Controls)
                {
                    CheckBox? c = control as CheckBox;
                    if (c != null && c.Checked)
                    {
                        if (categoryIDString.Length != 0) categoryIDString.Append("|");
                        categoryIDString.Append(c.Tag?.ToString());
                    }
                }
                // Saves the box texts as shown, with separators. On restore they are put back into
                // the boxes and reformatted by TextChanged.
                File.WriteAllText(PATH_TO_REQUEST, $"{selectedLand},{textBoxMinPrice.Text},{textBoxMaxPrice.Text},{categoryIDString}");
                CriteriaWeightsSerialization.SerializeWeightsOfCriteria(controller, PATH_TO_WEIGHTS);
            }
            catch (Exception ex)
            {
                // A failure of either write is shown with its cause; the program still closes.
                ShowError(ex.Message, "Error při ukládání");
            }
        }
    }
}
