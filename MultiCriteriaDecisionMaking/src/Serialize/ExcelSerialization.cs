/*
 * Exports the last successful evaluation to an Excel workbook and opens it. One sheet always lists
 * every variant's raw values per criterion; a second sheet, built only when some variants satisfy
 * the constraints, lists their normalized values, their scores and a chart. The finished package
 * is turned into bytes and written to a uniquely named file in the temp folder, which is then
 * started as a process. Before writing, temp exports with the same prefix that are older than a
 * week are deleted.
 */
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Utils;
using MultiCriteriaDecisionMaking.Variants;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System.Diagnostics;
using System.Drawing;

namespace MultiCriteriaDecisionMaking.Serialize;

public static class ExcelSerialization
{
	/// <summary>
	/// Starts every temp file name, and is the pattern used to find old exports to delete.
	/// </summary>
	private const string FILE_PREFIX = "vicekriterialniRozhodovani";
	private const string TITLE_RESULT = "Výsledek vícekriteriálního rozhodování";
	private const string TITLE_DATA = "Načtená data";

	public static void SerializeLastEvaluatedOptimalVariantsToExcel(this DecisionController controller)
	{
		// wasAutoComputeWeight decides whether the data sheet's headers show the raw point
		// weights.
		var (variants, criteria) = controller.GetResultOfLastSuccessfulEvaluatedMethod(out var wasAutoComputeWeight);
		using var package = new ExcelPackage();
		// EPPlus 4.5 čísluje listy pro .NET Framework od 1, pro .NET od 0; kód níže počítá od 0
		package.Compatibility.IsWorksheets1Based = false;
		CreateLoadDataWorkbook(controller, package, wasAutoComputeWeight);

		// The result sheet and its chart are built only when at least one variant is in the
		// result.
		if (variants.Count != 0)
			CreateResultWorkbook(controller, variants, criteria, package);

		var bin = package.GetAsByteArray();
		ExportToTempAndOpen(bin);
	}

	private static void CreateLoadDataWorkbook(DecisionController controller, ExcelPackage package, bool wasAutoComputeWeight)
	{
		package.Workbook.Properties.Title = TITLE_DATA;
		package.Workbook.Worksheets.Add(package.Workbook.Properties.Title);
		// Takes the last sheet, which is the one just added; this relies on the 0-based indexing
		// set by the caller.
		var worksheet = package.Workbook.Worksheets[package.Workbook.Worksheets.Count - 1];
		worksheet.Name = package.Workbook.Properties.Title;

		// Title
		worksheet.Cells[1, 1, 2, 5].Style.Font.Bold = true;
		worksheet.Cells[1, 1, 2, 5].Style.Font.Size = 14;
		worksheet.Cells[1, 1, 2, 5].Merge = true;
		worksheet.Cells[1, 1, 2, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
		worksheet.Cells[1, 1, 2, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
		worksheet.Cells[1, 1, 2, 5].Value = TITLE_DATA;

		// # Variants
		worksheet.Cells[1, 6, 1, 8].Merge = true;
		worksheet.Cells[1, 6, 1, 8].Value = $"Počet všech variant:";
		worksheet.Cells[1, 6, 1, 8].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
		worksheet.Cells[1, 6, 1, 8].Style.Font.Bold = true;
		worksheet.Cells[1, 9].Value = controller.Variants.Count;

		// Layout: goal types in row 3, criterion names in row 4, variant rows from row 5, with
		// names in column 1 and criteria from column 2.
		var headerIndex = 5;
		var headerRowIndex = headerIndex - 1;
		var criteriaColumnsStartIndex = 2;

		var currIndex = headerIndex;
		// Last criterion column, inclusive; with 4 criteria the criteria take columns 2 to 5.
		var endCriteriaIndex = criteriaColumnsStartIndex + controller.NumberOfAllPossibleCriteria - 1;

		// Header for criteria
		worksheet.Row(headerRowIndex).Style.Font.Bold = true;
		worksheet.Cells[headerRowIndex, 1, headerRowIndex, endCriteriaIndex].Style.Border.BorderAround(ExcelBorderStyle.Thin);
		worksheet.View.FreezePanes(headerIndex, 1);

		worksheet.Column(1).Width = 50;
		for (var i = 0; i < controller.NumberOfAllPossibleCriteria; i++)
		{
			worksheet.Column(criteriaColumnsStartIndex + i).Width = 18;
			var criterion = controller.GetCriterionByIndex(i);
			worksheet.Cells[headerRowIndex, criteriaColumnsStartIndex + i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			// Raw weights in points are shown only when they were entered rather than computed
			// automatically.
			var suffixWeight = !wasAutoComputeWeight ? $" ({criterion.RawWeight} bodů)" : string.Empty;
			worksheet.Cells[headerRowIndex, criteriaColumnsStartIndex + i].Value = $"{criterion.Name}{suffixWeight}";

			// The row above the header holds each criterion's goal type.
			worksheet.Cells[headerRowIndex - 1, criteriaColumnsStartIndex + i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			worksheet.Cells[headerRowIndex - 1, criteriaColumnsStartIndex + i].Value = $"{criterion.Type}";
			worksheet.Cells[headerRowIndex - 1, criteriaColumnsStartIndex + i].Style.Font.Bold = true;
		}
 
		// Data for variants
		foreach (var variant in controller.Variants)
		{
			worksheet.Cells[currIndex, 1].Value = variant.Name;
			for (var i = 0; i < controller.NumberOfAllPossibleCriteria; i++)
			{
				var criterion = controller.GetCriterionByIndex(i);
				var data = variant.GetCriterionValueOrDefault(criterion.Name)?.Value;

				// A variant with no value for this criterion leaves the cell empty.
				if (data == null)
					continue;

				worksheet.Cells[currIndex, criteriaColumnsStartIndex + i].Value = (double)data;
			}

			currIndex++;
		}

		// Borders and the bold row after the table are applied only when at least one variant row
		// was written.
		if (currIndex != headerIndex)
		{
			worksheet.Cells[headerIndex, 1, currIndex - 1, endCriteriaIndex].Style.Border.BorderAround(ExcelBorderStyle.Thin);
			worksheet.Row(currIndex).Style.Font.Bold = true;
		}
	}

	private static void CreateResultWorkbook(DecisionController controller, List<Variant> variants, List<Criterion> criteria, ExcelPackage package)
	{
		package.Workbook.Properties.Title = TITLE_RESULT;
		package.Workbook.Worksheets.Add(package.Workbook.Properties.Title);
		var worksheet = package.Workbook.Worksheets[package.Workbook.Worksheets.Count - 1];
		worksheet.Name = package.Workbook.Properties.Title;

		// Title
		worksheet.Cells[1, 1, 2, 5].Style.Font.Bold = true;
		worksheet.Cells[1, 1, 2, 5].Style.Font.Size = 14;
		worksheet.Cells[1, 1, 2, 5].Merge = true;
		worksheet.Cells[1, 1, 2, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
		worksheet.Cells[1, 1, 2, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
		worksheet.Cells[1, 1, 2, 5].Value = TITLE_RESULT;

		// # Variants
		worksheet.Cells[1, 6, 1, 8].Merge = true;
		worksheet.Cells[1, 6, 1, 8].Value = $"Počet všech variant:";
		worksheet.Cells[1, 6, 1, 8].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
		worksheet.Cells[1, 6, 1, 8].Style.Font.Bold = true;
		worksheet.Cells[1, 9].Value = controller.Variants.Count;

		worksheet.Cells[2, 6, 2, 8].Merge = true;
		worksheet.Cells[2, 6, 2, 8].Value = $"Počet variant splňujících omezení:";
		worksheet.Cells[2, 6, 2, 8].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
		worksheet.Cells[2, 6, 2, 8].Style.Font.Bold = true;
		worksheet.Cells[2, 9].Value = variants.Count;

		// The header is in row 3 and data starts at row 4; InsertChart reads these same fixed
		// rows.
		var headerIndex = 4;
		var headerRowIndex = headerIndex - 1;
		var criteriaColumnsStartIndex = 2;

		var currIndex = headerIndex;
		// Unlike the data sheet there is no -1, so this is the score column just past the
		// criteria; with 3 criteria the criteria take columns 2 to 4 and the score column 5.
		var endCriteriaIndex = criteriaColumnsStartIndex + criteria.Count;

		// Header for criteria
		worksheet.Row(headerRowIndex).Style.Font.Bold = true;

		worksheet.Cells[headerRowIndex, 1, headerRowIndex, endCriteriaIndex].Style.Border.BorderAround(ExcelBorderStyle.Thin);

		// Shades the score column light blue from the header down to the last variant row.
		worksheet.Cells[headerRowIndex, endCriteriaIndex, headerRowIndex + variants.Count, endCriteriaIndex].Style.Fill.PatternType = ExcelFillStyle.Solid;
		worksheet.Cells[headerRowIndex, endCriteriaIndex, headerRowIndex + variants.Count, endCriteriaIndex].Style.Fill.BackgroundColor.SetColor(Color.LightBlue);
		worksheet.View.FreezePanes(headerIndex, 1);

		worksheet.Column(1).Width = 50;
		for (var i = 0; i < criteria.Count; i++)
		{
			worksheet.Column(criteriaColumnsStartIndex + i).Width = 18;
			worksheet.Cells[headerRowIndex, criteriaColumnsStartIndex + i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			// Headers here show the normalized weight, not the raw points.
			worksheet.Cells[headerRowIndex, criteriaColumnsStartIndex + i].Value = $"{criteria[i].Name} ({criteria[i].NormalizedWeight})";
		}

		worksheet.Column(endCriteriaIndex).Width = 12;
		worksheet.Cells[headerRowIndex, endCriteriaIndex].Value = "Výsledek";
		worksheet.Cells[headerRowIndex, endCriteriaIndex].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;

		// Data for variants
		foreach (var variant in variants)
		{
			worksheet.Cells[currIndex, 1].Value = variant.Name;
			for (var i = 0; i < criteria.Count; i++)
			{
				// Each cell holds the variant's normalized value for that criterion.
				worksheet.Cells[currIndex, criteriaColumnsStartIndex + i].Value = variant.GetCriterionValueOrDefault(criteria[i].Name).NormalizeWeight;
			}
			// The score is already rounded to four decimals by the Variant getter.
			worksheet.Cells[currIndex, endCriteriaIndex].Value = variant.EvaluatedWeight;
			worksheet.Cells[currIndex, endCriteriaIndex].Style.Font.Bold = true;
			currIndex++;
		}

		if (currIndex != headerIndex)
		{
			worksheet.Cells[headerIndex, 1, currIndex - 1, endCriteriaIndex].Style.Border.BorderAround(ExcelBorderStyle.Thin);
			worksheet.Row(currIndex).Style.Font.Bold = true;
		}

		InsertChart(worksheet, variants.Count, criteria.Count);
	}

	private static void InsertChart(ExcelWorksheet worksheet, int countOfVariants, int countOfCriteria)
	{
		ExcelChart chart;

		// A radar chart needs at least three axes, so fewer criteria fall back to a clustered bar
		// chart.
		if (countOfCriteria >= 3)
			chart = worksheet.Drawings.AddChart("RadarChartResult", eChartType.RadarFilled);
		else
			chart = worksheet.Drawings.AddChart("BarChartResult", eChartType.BarClustered);

		chart.Legend.Remove();
		// Plots at most the first three variant rows, each as one series of its normalized values,
		// with the criterion names in row 3 as categories.
		for (var i = 0; i < countOfVariants && i < 3; i++)
		{
			var rowIndex = 4 + i;
			// The series stops at the last criterion column and leaves out the score column; with
			// 3 criteria it covers columns 2 to 4.
			var columnCriterion = 2 + countOfCriteria - 1;
			var serie = chart.Series.Add(worksheet.Cells[rowIndex, 2, rowIndex, columnCriterion], worksheet.Cells[3, 2, 3, columnCriterion]);
			serie.HeaderAddress = worksheet.Cells[rowIndex, 1];
		}
		chart.Style = eChartStyle.Style4;

		// The chart starts below the table, so more variants push it down; its bottom-right corner
		// is fixed at column 10, row 30.
		chart.SetPosition(countOfVariants + 5, 0, 1, 0);
		chart.To.Column = 10;
		chart.To.Row = 30;
	}

	private static void DeleteOldTempFiles()
	{
		var dir = new DirectoryInfo(Path.GetTempPath());
		// Only files with the export prefix whose creation time is more than seven days ago are
		// selected.
		var tempFilesToDelete = dir.GetFiles($"{FILE_PREFIX}*").Where(x => x.CreationTime < DateTime.Now.AddDays(-7)).ToArray();
		foreach (var file in tempFilesToDelete)
		{
			try
			{
				file.Delete();
			}
			catch (Exception)
			{
				//ignored
			}
		}
	}

	private static void ExportToTempAndOpen(byte[] bin)
	{
		try
		{
			// Old exports are removed before the new file is written, so the new file is never
			// among them.
			DeleteOldTempFiles();
			var path = GetTempFileName();
			File.WriteAllBytes(path, bin);

			var proc = new Process
			{
				StartInfo = ShellExecute.StartInfo(path)
			};
			proc.Start();
		}
		catch (Exception ex)
		{
			// Any failure while cleaning up, writing or starting the process is wrapped with a
			// user-facing message, keeping the cause as the inner exception.
			throw new Exception("Výsledek se nepodařilo uložit nebo otevřít.", ex);
		}
	}

	private static string GetTempFileName()
	{
		// Uses the first eight hex characters of a new GUID and calls itself again if that file
		// already exists.
		var path = $"{Path.GetTempPath()}{FILE_PREFIX}_{Guid.NewGuid().ToString().Substring(0, 8)}.xlsx";
		if (File.Exists(path))
			return GetTempFileName();
		return path;
	}
}
