/*
 * Handles the two help menu items. One shows a fixed description of the application in an
 * information box; the other opens a PDF manual with the system's default viewer and reports a
 * failure to open it.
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
using System.Diagnostics;
using System.Drawing.Text;
using static System.Net.Mime.MediaTypeNames;

namespace LorbeBex
{
    public partial class Form
    {
        // akce při kliknutí na odkaz o aplikace
        private void InformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Fixed text shown through ShowInformation under the title "O aplikaci".
            const string MESSAGE = "\r\nDesktopová aplikace vícekriteriálního rozhodování \r\nna realitním trhu slouží pro nalezení investičně \r\nnejvýhodnější nemovitosti. \r\n\r\nJedná se o výstup diplomové práce na téma \r\n„Řešení optimalizačních úloh na realitním trhu \r\ns využitím vícekriteriálního rozhodování“." +
                "\r\n\r\nAutor: Bc. Jan Novák";

            ShowInformation(MESSAGE, "O aplikaci");
        }

        // akce při kliknutí na odkaz na uživatelskou příručku
        private void ManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The relative path resolves against the current working directory.
                // ShellExecute lets the system pick the PDF viewer.
                Process.Start(ShellExecute.StartInfo(@".\Manual.pdf"));
            }
            catch
            {
                // Any failure to start the viewer, such as a missing file, is reported as the
                // manual not being found.
                ShowError("Příručka nebyla nalezena.");
            }
        }
    }
}
