/*
 * Checks two ways a DecisionController saves its state. In the first, criterion settings are
 * written to a file and read back into a fresh controller. In the second, the last evaluation is
 * exported to Excel, giving the input data and a result sheet with a filled radar chart. Both
 * tests start from the same three criteria built by NewController: two quantitative and one
 * qualitative with two categories.
 */
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Serialize;
using MultiCriteriaDecisionMaking.Variants;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;

namespace MultiCriteriaDecisionMakingTest
{
    [TestClass]
    public class SerializationTest
    {
        /// <summary>
        /// The Excel test fetches these criteria by index 0 to 2, so it depends on exactly three
        /// being added here.
        /// </summary>
        private static DecisionController NewController()
        {
            DecisionController controller = new DecisionController();
            controller.AddCriterion(new QuantitativeCriterion("Cena", EnumCriterionGoal.Max));
            controller.AddCriterion(new QuantitativeCriterion("Plocha"));
            QualitativeCriterion stavba = new QualitativeCriterion("Stavba");
            stavba.TryAddCategory("Cihlová");
            stavba.TryAddCategory("Panelová");
            controller.AddCriterion(stavba);
            return controller;
        }

        [TestMethod]
        public void WeightsOfCriteria_SaveAndLoad_ReturnsSavedState()
        {
            // GetTempFileName creates an empty file and returns its path, which the weights are
            // then written to.
            string path = Path.GetTempFileName();
            DecisionController saved = NewController();
            saved.GetCriterion("Cena").Weight = 2.5;
            saved.GetCriterion("Cena").IsMeasuring = true;
            saved.GetCriterion("Cena").Type = EnumCriterionGoal.Min;
            ((QualitativeCriterion)saved.GetCriterion("Stavba")).SetWeightOfCategory("Panelová", 4);
            saved.SerializeWeightsOfCriteria(path);

            // A freshly built controller reads the file, so the changed values checked below can
            // only come from it. Plocha and Cihlová were never changed, so they should keep a
            // fresh controller's settings.
            DecisionController loaded = NewController();
            loaded.LoadWeightsOfCriteria(path);

            Assert.AreEqual(2.5, loaded.GetCriterion("Cena").Weight);
            Assert.AreEqual(EnumCriterionGoal.Min, loaded.GetCriterion("Cena").Type);
            Assert.IsFalse(loaded.GetCriterion("Plocha").IsMeasuring);
            Assert.AreEqual(EnumCriterionGoal.Max, loaded.GetCriterion("Plocha").Type);
            Assert.AreEqual(4d, ((QualitativeCriterion)loaded.GetCriterion("Stavba")).GetWeightOfCategory("Panelová"));
            Assert.AreEqual(1d, ((QualitativeCriterion)loaded.GetCriterion("Stavba")).GetWeightOfCategory("Cihlová"));
        }

        [TestMethod]
        public void SerializeToExcel_AfterEvaluation_WritesDataAndResultSheetWithRadarChart()
        {
            DecisionController controller = NewController();
            for (int i = 0; i < 3; i++)
            {
                Criterion criterion = controller.GetCriterionByIndex(i);
                criterion.IsMeasuring = true;
                criterion.Weight = i + 1;
            }
            // Four flats: Cena 1 000 000 to 4 000 000, Plocha 90 down to 60, and Stavba Panelová
            // for odd i and Cihlová for even i.
            for (int i = 1; i <= 4; i++)
            {
                Variant variant = new Variant($"Byt {i}");
                variant.AddCriterionValue(controller.GetCriterion("Cena"), i * 1000000);
                variant.AddCriterionValue(controller.GetCriterion("Plocha"), 100 - i * 10);
                variant.AddCriterionValue(controller.GetCriterion("Stavba"), i % 2 == 0 ? "Cihlová" : "Panelová");
                controller.Variants.Add(variant);
            }
            // The returned ranking is discarded; the call matters because the export below writes
            // the last evaluated result.
            controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis);
            // Starting one second back lets a file whose write time is recorded slightly early
            // still pass the filter below.
            DateTime start = DateTime.Now.AddSeconds(-1);

            controller.SerializeLastEvaluatedOptimalVariantsToExcel();

            // The export returns no path, so the test takes the newest matching workbook written
            // since start from the temp folder.
            FileInfo file = new DirectoryInfo(Path.GetTempPath()).GetFiles("vicekriterialniRozhodovani_*.xlsx")
                .Where(f => f.LastWriteTime >= start)
                .OrderByDescending(f => f.LastWriteTime)
                .First();
            using ExcelPackage package = new ExcelPackage(file);
            ExcelWorksheets sheets = package.Workbook.Worksheets;
            Assert.AreEqual(2, sheets.Count);
            Assert.AreEqual("Načtená data", sheets.First().Name);
            Assert.AreEqual("Byt 1", sheets.First().Cells[5, 1].Value);
            ExcelWorksheet result = sheets.Last();
            StringAssert.StartsWith(result.Name, "Výsledek vícekriteriálního");
            Assert.AreEqual(4d, result.Cells[2, 9].Value);
            Assert.AreEqual(eChartType.RadarFilled, ((ExcelChart)result.Drawings.Single()).ChartType);
        }
    }
}
