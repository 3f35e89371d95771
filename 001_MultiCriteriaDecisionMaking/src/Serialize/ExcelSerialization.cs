/*
 * Writes the last evaluation to an Excel workbook with three sheets: variant scores in ranked
 * order, raw criterion values and normalised values. The result is recomputed through
 * GetResultOfLastSuccessfulEvaluatedMethod rather than read from a stored copy. Nothing is written
 * when no method has run yet, because that call then returns empty lists.
 */
using OfficeOpenXml;

using System.IO;

using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Serialize
{
    public static class ExcelSerialization
    {
        public static void SerializeLastEvaluatedOptimalVariantsToExcel(this DecisionController controller)
        {
            var optimalVariants = controller.GetResultOfLastSuccessfulEvaluatedMethod(out bool _);
            if (optimalVariants.Item1 != null && optimalVariants.Item1.Count >= 1)
            {
                var variants = optimalVariants.Item1;
                var criteria = optimalVariants.Item2;
                // The name holds only hour, day, month and year, so runs within the same hour
                // write to the same file. The folder path is relative to the process's working
                // directory.
                var filename = $"result_{DateTime.Now.Hour}_{DateTime.Now.Day}_{DateTime.Now.Month}_{DateTime.Now.Year}.xlsx";
                if (!Directory.Exists("../src/Results"))
                {
                    Directory.CreateDirectory("../src/Results");
                }

                var filePath = Path.Combine("../src/Results", filename);
                // Removing the old file makes the package start empty instead of opening the
                // existing workbook, whose sheets would clash with the names added below.
                if (File.Exists(filePath))
                {
                    var toDelete = Directory.GetFiles("../src/Results", filename);
                    foreach (var file in toDelete)
                    {
                        File.Delete(file);
                    }
                }

                using var excel = new ExcelPackage(new FileInfo(filePath));
                var sheet = excel.Workbook.Worksheets.Add("Variants");
                var headerRow = new List<string[]>()
                {
                    new string[] { "Name", "Evaluated weight"}
                };

                // EPPlus cells are 1-based, hence the c - 1 index into the header array.
                for (int c = 1; c <= headerRow[0].Length; c++)
                {
                    sheet.Cells[1, c].Value = headerRow[0][c - 1];
                }

                int row = 2;
                foreach (var variant in variants)
                {
                    sheet.Cells[row, 1].Value = variant.Name;
                    sheet.Cells[row, 2].Value = variant.EvaluatedWeight;
                    row++;
                }

                sheet = excel.Workbook.Worksheets.Add("Variant_Raw_Values");
                headerRow = new List<string[]>()
                {
                    new string[] { "Name"}
                };

                for (int c = 1; c <= headerRow[0].Length; c++)
                {
                    sheet.Cells[1, c].Value = headerRow[0][c - 1];
                }

                for (int c = 2; c <= criteria.Count + 1; c++)
                {
                    // Column c holds criteria[c - 2] because column 1 is the name. Columns follow
                    // the order of the returned criteria list, which ElectreI and the
                    // lexicographic method have already sorted by weight.
                    sheet.Cells[1, c].Value = criteria[c - 2].FullName;
                }

                var extension = sheet.Cells[1, criteria.Count + 1];
                extension.AutoFilter = true;

                row = 2;
                foreach (var variant in variants)
                {
                    sheet.Cells[row, 1].Value = variant.Name;
                    for (int i = 2; i <= criteria.Count + 1; i++)
                    {
                        // Value is nullable, but every evaluated variant has values for these
                        // criteria because the controller filtered them.
                        sheet.Cells[row, i].Value = variant[criteria[i - 2].Name].Value;
                    }

                    row++;
                }

                sheet = excel.Workbook.Worksheets.Add("Variant_Normalize_Values");
                headerRow = new List<string[]>()
                {
                    new string[] { "Name"}
                };

                for (int c = 1; c <= headerRow[0].Length; c++)
                {
                    sheet.Cells[1, c].Value = headerRow[0][c - 1];
                }

                for (var c = 2; c <= criteria.Count + 1; c++)
                {
                    sheet.Cells[1, c].Value = criteria[c - 2].FullName;
                }

                extension = sheet.Cells[1, criteria.Count + 1];
                extension.AutoFilter = true;

                row = 2;
                foreach (var variant in variants)
                {
                    sheet.Cells[row, 1].Value = variant.Name;
                    for (int i = 2; i <= criteria.Count + 1; i++)
                    {
                        // Reads NormalizeWeight as it was left on each CriterionValue by the
                        // evaluation that produced this result.
                        sheet.Cells[row, i].Value = variant[criteria[i - 2].Name].NormalizeWeight!.Value;
                    }

                    row++;
                }

                excel.Save();
            }
        }
    }
}
