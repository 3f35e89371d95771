/*
 * Unit tests for the static MethodHelper routines used by the decision methods: linear
 * normalization of a value between two bounds, updating the worst and best values seen for a
 * criterion through ref arguments, and ordering criteria by weight. Each test calls one helper on
 * local values and checks a single result, so the tests are independent of each other. The sorting
 * tests set IsMeasuring on every criterion, because Weight reads 0 for a criterion that is not
 * measuring.
 */
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Methods;

namespace MultiCriteriaDecisionMakingTest
{
    [TestClass]
    public class MethodHelperTest
    {
        #region Normalization
        #region Minimum criterion
        [TestMethod]
        public void SetNormalizeValue_MinTypeCriterion_ReturnLinearNormalizedWeight()
        {
            // Arrange
            double value = 1;
            // Arguments go in the order value, maximum, minimum; the expected results in this
            // region fit (maximum − value) / (maximum − minimum), e.g. (3 − 1) / (3 − 1) = 1, so
            // for a minimized criterion the smallest value scores highest.
            double maximum = 3;
            double minimum = 1;

            // Act
            double normalizedValue = MethodHelper.SetNormalizeValue(value, maximum, minimum);

            // Assert
            Assert.AreEqual(1d, normalizedValue);
        }

        [TestMethod]
        public void SetNormalizeValue_MinTypeCriterion_ReturnLinearNormalizedWeight2()
        {
            // Arrange
            double value = 3;
            // A value equal to maximum gives (3 − 3) / 2 = 0, the worst score when smaller is
            // better.
            double maximum = 3;
            double minimum = 1;

            // Act
            double normalizedValue = MethodHelper.SetNormalizeValue(value, maximum, minimum);

            // Assert
            Assert.AreEqual(0d, normalizedValue);
        }

        [TestMethod]
        public void SetNormalizeValue_MinTypeCriterion_ReturnLinearNormalizedWeight3()
        {
            // Arrange
            double value = 2;
            // The midpoint gives (3 − 2) / 2 = 0.5.
            double maximum = 3;
            double minimum = 1;

            // Act
            double normalizedValue = MethodHelper.SetNormalizeValue(value, maximum, minimum);

            // Assert
            Assert.AreEqual(0.5, normalizedValue);
        }
        #endregion;

        #region Maximum criterion
        [TestMethod]
        public void SetNormalizeValue_MaxTypeCriterion_ReturnLinearNormalizedWeight()
        {
            // Arrange
            double value = 1;
            // Here the maximum variable holds 1 and the minimum variable holds 3, and the same
            // expected formula yields the maximizing direction: (1 − 1) / (1 − 3) = 0 for the
            // smallest value.
            double maximum = 1;
            double minimum = 3;

            // Act
            double normalizedValue = MethodHelper.SetNormalizeValue(value, maximum, minimum);

            // Assert
            Assert.AreEqual(0d, normalizedValue);
        }

        [TestMethod]
        public void SetNormalizeValue_MaxTypeCriterion_ReturnLinearNormalizedWeight2()
        {
            // Arrange
            double value = 3;
            // (1 − 3) / (1 − 3) = 1, the best score when larger is better.
            double maximum = 1;
            double minimum = 3;

            // Act
            double normalizedValue = MethodHelper.SetNormalizeValue(value, maximum, minimum);

            // Assert
            Assert.AreEqual(1d, normalizedValue);
        }

        [TestMethod]
        public void SetNormalizeValue_MaxTypeCriterion_ReturnLinearNormalizedWeight3()
        {
            // Arrange
            double value = 2;
            // (1 − 2) / (1 − 3) = 0.5; the midpoint scores 0.5 in either direction.
            double maximum = 1;
            double minimum = 3;

            // Act
            double normalizedValue = MethodHelper.SetNormalizeValue(value, maximum, minimum);

            // Assert
            Assert.AreEqual(0.5, normalizedValue);
        }
        #endregion
        #endregion;

        #region Minimum and Maximum values
        #region Maximum Criterion
        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceEmptyMaximum_MaximumHasNewValue()
        {
            // Arrange
            double? item = 2;
            double? minimum = 0;
            // A null bound counts as not yet set, so with the Max goal the first item, 2, is
            // stored as the maximum.
            double? maximum = null;

            //Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref minimum, ref maximum, item, EnumCriterionGoal.Max);

            //Assert
            Assert.AreEqual(2d, maximum);
        }

        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceExistingHeigherMaximum_MaximumHasOldValue()
        {
            // Arrange
            double? item = 2;
            double? minimum = 0;
            double? maximum = 3;

            //Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref maximum, ref minimum, item, EnumCriterionGoal.Min);

            //Assert
            Assert.AreEqual(3d, maximum);
        }

        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceExistingLowerMaximum_MaximumHasNewValue()
        {
            // Arrange
            double? item = 2;
            double? minimum = 0;
            // The stored maximum 1 is below the item 2, so the Max goal replaces it through the
            // ref argument.
            double? maximum = 1;

            // Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref minimum, ref maximum, item, EnumCriterionGoal.Max);

            // Assert
            Assert.AreEqual(2d, maximum);
        }
        #endregion

        #region Minimum Criterion
        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceEmptyMinimum_MinimumHasNewValue()
        {
            // Arrange
            double? item = 2;
            double? minimum = null;
            double? maximum = 100;

            //Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref maximum, ref minimum, item, EnumCriterionGoal.Min);

            //Assert
            Assert.AreEqual(2d, minimum);
        }

        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceExistingHeigherMinimum_MinimumHasNewValue()
        {
            // Arrange
            double? item = 2;
            // The item 2 is below the stored minimum 3, so the minimum slot takes the new value
            // while the maximum of 100 is not checked.
            double? minimum = 3;
            double? maximum = 100;

            //Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref minimum, ref maximum, item, EnumCriterionGoal.Max);

            //Assert
            Assert.AreEqual(2d, minimum);
        }

        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceExistingLowerMinimum_MinimumHasOldValue()
        {
            // Arrange
            double? item = 2;
            double? minimum = 1;
            double? maximum = 100;

            //Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref maximum, ref minimum, item, EnumCriterionGoal.Min);

            //Assert
            Assert.AreEqual(1d, minimum);
        }
        #endregion

        [TestMethod]
        public void SaveWorstAndBestValueOfCriterion_ReplaceEmptyMaximumAndMinimum_MaximumAndMinimumHasSameValue()
        {
            // Arrange
            double? item = 2;
            // With both bounds null, the single item 2 is expected to become both the minimum and
            // the maximum.
            double? minimum = null;
            double? maximum = null;

            //Act
            MethodHelper.SaveWorstAndBestValueOfCriterion(ref minimum, ref maximum, item, EnumCriterionGoal.Max);

            //Assert
            Assert.AreEqual(2d, minimum);
            Assert.AreEqual(2d, maximum);
        }
        #endregion;

        #region Sort criteria
        #region SortCriteriaByOrder
        /// <summary>
        /// The weights 1 to 5 are all distinct; after the list is sorted in place, weight 5 is
        /// expected at index 0, so the heaviest criterion comes first.
        /// </summary>
        [TestMethod]
        public void SortCriteriaByOrder_CriteriaWithoutWeightDuplicity_ReturnsOrder()
        {
            // Arrange
            List<Criterion> criteria = new()
            {
                new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max) { Weight = 1, IsMeasuring = true },
                new QualitativeCriterion("Criterion2") { Weight = 2, IsMeasuring = true },
                new QuantitativeCriterion("Criterion3", EnumCriterionGoal.Max) { Weight = 3, IsMeasuring = true },
                new QualitativeCriterion("Criterion4") { Weight = 4, IsMeasuring = true },
                new QuantitativeCriterion("Criterion5", EnumCriterionGoal.Max) { Weight = 5, IsMeasuring = true }
            };

            // Act
            MethodHelper.SortCriteriaByOrder(criteria);

            // Assert
            Assert.AreEqual(5, criteria[0].Weight);
        }

        /// <summary>
        /// Two criteria share weight 3; SortCriteriaByOrder is expected to accept the tie and still
        /// put the heaviest criterion, weight 4, first.
        /// </summary>
        [TestMethod]
        public void SortCriteriaByOrder_CriteriaWithWeightDuplicity_ReturnsOrder()
        {
            // Arrange
            List<Criterion> criteria = new()
            {
                new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max) { Weight = 1, IsMeasuring = true },
                new QualitativeCriterion("Criterion2") { Weight = 2, IsMeasuring = true },
                new QuantitativeCriterion("Criterion3", EnumCriterionGoal.Max) { Weight = 3, IsMeasuring = true },
                new QualitativeCriterion("Criterion4") { Weight = 3, IsMeasuring = true },
                new QuantitativeCriterion("Criterion5", EnumCriterionGoal.Max) { Weight = 4, IsMeasuring = true }
            };

            // Act
            MethodHelper.SortCriteriaByOrder(criteria);

            // Assert
            Assert.AreEqual(4, criteria[0].Weight);
        }
        #endregion

        #region SortCriteriaByOrderWithoutDuplicity
        /// <summary>
        /// With the same distinct weights, the variant that rejects ties is expected to sort the
        /// list in place and put weight 5 first.
        /// </summary>
        [TestMethod]
        public void SortCriteriaByOrderWithoutDuplicity_CriteriaWithoutWeightDuplicity_ReturnsOrder()
        {
            // Arrange
            List<Criterion> criteria = new()
            {
                new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max) { Weight = 1, IsMeasuring = true },
                new QualitativeCriterion("Criterion2") { Weight = 2, IsMeasuring = true },
                new QuantitativeCriterion("Criterion3", EnumCriterionGoal.Max) { Weight = 3, IsMeasuring = true },
                new QualitativeCriterion("Criterion4") { Weight = 4, IsMeasuring = true },
                new QuantitativeCriterion("Criterion5", EnumCriterionGoal.Max) { Weight = 5, IsMeasuring = true }
            };

            // Act
            MethodHelper.SortCriteriaByOrderWithoutDuplicity(criteria);

            // Assert
            Assert.AreEqual(5, criteria[0].Weight);
        }

        [TestMethod]
        public void SortCriteriaByOrderWithoutDuplicity_CriteriaWithWeightDuplicity_ThrowsException()
        {
            // The weight 3 appears twice, which SortCriteriaByOrderWithoutDuplicity is expected to
            // reject with ArgumentException.
            List<Criterion> criteria = new()
            {
                new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max) { Weight = 1, IsMeasuring = true },
                new QualitativeCriterion("Criterion2") { Weight = 2, IsMeasuring = true },
                new QuantitativeCriterion("Criterion3", EnumCriterionGoal.Max) { Weight = 3, IsMeasuring = true },
                new QualitativeCriterion("Criterion4") { Weight = 3, IsMeasuring = true },
                new QuantitativeCriterion("Criterion5", EnumCriterionGoal.Max) { Weight = 4, IsMeasuring = true }
            };

            // Act
            Assert.ThrowsException<ArgumentException>(() => MethodHelper.SortCriteriaByOrderWithoutDuplicity(criteria));
        }
        #endregion;
        #endregion;
    }
}
