/*
 * Unit tests for the criterion model: how FullName joins a name and an optional description, how
 * Weight depends on IsMeasuring, and how CriterionValue gets a number, either straight from a
 * quantitative value or by looking up a category on a qualitative criterion. Each test builds its
 * own criterion, so the tests share no state and can run in any order.
 */
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;

namespace MultiCriteriaDecisionMakingTest
{
    [TestClass]
    public class CriterionTest
    {
        #region FullName
        [TestMethod]
        public void FullName_ReturnNameAndDescription()
        {
            // Arrange
            string name = "name";
            string description = "description";
            // Criterion is used through its QuantitativeCriterion subtype; the test only reads
            // FullName, so the Min goal is incidental here.
            Criterion criterion = new QuantitativeCriterion(name, EnumCriterionGoal.Min);
            // With name "name" and description "description", the expected text is "name
            // (description)": the description goes in parentheses after one space.
            criterion.Description = description;

            // Act
            string fullName = criterion.FullName;

            // Assert
            Assert.AreEqual(name + " (" + description + ")", fullName);
        }

        [TestMethod]
        public void FullName_ReturnName()
        {
            // Arrange
            string name = "name";
            // No description is set, so FullName is expected to be the bare name, with no
            // parentheses or trailing space.
            Criterion criterion = new QuantitativeCriterion(name, EnumCriterionGoal.Min);

            // Act
            string fullName = criterion.FullName;

            // Assert
            Assert.AreEqual(name ?? string.Empty, fullName);
        }


        [TestMethod]
        public void FullName_ReturnNameAndEmptyDescription()
        {
            // Arrange
            string name = "name";
            // An empty description is handled like an absent one: the expected result is "name"
            // and not "name ()".
            string description = string.Empty;
            Criterion criterion = new QuantitativeCriterion(name, EnumCriterionGoal.Min);
            criterion.Description = description;

            // Act
            string fullName = criterion.FullName;

            // Assert
            Assert.AreEqual(name ?? string.Empty, fullName);
        }
        #endregion

        #region Weight
        [TestMethod]
        public void RawWeight_ReturnNonZeroWeightOfMeasuringCriterion()
        {
            // Arrange
            double expectedWeight = 1;
            // A value stored through RawWeight must read back unchanged through Weight once
            // IsMeasuring is true.
            Criterion criterion = new QuantitativeCriterion("name", EnumCriterionGoal.Min);
            criterion.RawWeight = expectedWeight;
            criterion.IsMeasuring = true;

            // Act
            double resultWeight = criterion.Weight;

            // Assert
            Assert.AreEqual(expectedWeight, resultWeight);
        }

        [TestMethod]
        public void Weight_ReturnNonZeroWeightOfMeasuringCriterion()
        {
            // Arrange
            double expectedWeight = 1;
            // Weight is assigned directly here and must round-trip unchanged while the criterion
            // is measuring.
            Criterion criterion = new QuantitativeCriterion("name", EnumCriterionGoal.Min);
            criterion.Weight = expectedWeight;
            criterion.IsMeasuring = true;

            // Act
            double resultWeight = criterion.Weight;

            // Assert
            Assert.AreEqual(expectedWeight, resultWeight);
        }

        [TestMethod]
        public void Weight_ReturnZeroWeightOfNonMeasuringCriterion()
        {
            // Arrange
            double expectedWeight = 1;
            // IsMeasuring is never set in this test, and Weight reads 0 even though 1 was
            // assigned, so only a measuring criterion reports its weight.
            Criterion criterion = new QuantitativeCriterion("name", EnumCriterionGoal.Min);
            criterion.Weight = expectedWeight;

            // Act
            double resultWeight = criterion.Weight;

            // Assert
            Assert.AreEqual(0D, resultWeight);
        }
        #endregion

        [TestMethod]
        public void CriterionValuePair_AddQuantitativeCriterion_ReturnsValue()
        {
            // Arrange
            Criterion criterion = new QuantitativeCriterion("name", EnumCriterionGoal.Min);
            // For a quantitative criterion the number passed in becomes Value directly: 5 in, 5.0
            // out.
            CriterionValue criterionValue = new CriterionValue(criterion, 5);

            // Act
            double? value = criterionValue.Value;

            // Assert
            Assert.AreEqual(5D, value);
        }


        [TestMethod]
        public void CriterionValuePair_AddQualitativeCriterion_ReturnsValue()
        {
            // Arrange
            QualitativeCriterion criterion = new QualitativeCriterion("name");
            // The category is registered with the number 5, and CriterionValue later looks up
            // "category" by name to produce that 5 as its Value.
            criterion.TryAddCategory("category", 5);
            CriterionValue criterionValue = new CriterionValue(criterion, "category");

            // Act
            double? value = criterionValue.Value;

            // Assert
            Assert.AreEqual(5D, value);
        }


        [TestMethod]
        public void CriterionValuePair_AddQualitativeCriterionWithNoCategories_ThrowsException()
        {
            // Arrange
            QualitativeCriterion criterion = new QualitativeCriterion("name");

            // Act
            Assert.ThrowsException<ArgumentException>(() => {
                // The criterion has no categories, so looking up "category" cannot succeed and the
                // constructor is expected to throw ArgumentException.
                CriterionValue criterionValue = new CriterionValue(criterion, "category");
            });
        }
    }
}
