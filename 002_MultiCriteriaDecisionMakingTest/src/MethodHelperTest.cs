/*
 * Tests cover normalization of quantitative values, tracking of a criterion's minimum and maximum,
 * and sorting criteria by weight. Values are created through WithValue, which the tests treat as
 * adding one more value to the criterion. It returns a value object whose KeyCriterion leads back
 * to that criterion. Normalization is checked both with and without a prior
 * SaveWorstAndBestValueOfCriterion call, and the expected result is the same either way. The
 * sorting tests expect criterion names in ascending raw weight; one sort keeps ties and the other
 * rejects them.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MultiCriteriaDecisionMaking;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class MethodHelperTest
{
    [TestMethod]
    public void SetNormalizeValue_MinTypeCriterion_ReturnLinearNormalizedWeight()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion(OptimumType.Min);
        // The value under test is 3, added first. -3 and 5 follow, so the criterion's values span
        // -3 to 5.
        QuantitativeCriterionValue value = (QuantitativeCriterionValue)(criterion.WithValue(3));
        Criterion criterion2 = criterion.WithValue(-3).KeyCriterion;
        criterion.WithValue(5);
        
        criterion.SaveWorstAndBestValueOfCriterion();
        // For a Min goal the value 3 is expected to normalize to 0.5. The Max tests below use the
        // same three values and expect 0.8, so the goal changes the result.
        MethodHelper.SetNormalizeValue(value);
        
        Assert.AreEqual(0.5, value.NormalizedValue, double.Epsilon);
    }

    [TestMethod]
    public void SetNormalizeValue_MinTypeCriterion_ReturnLinearNormalizedWeight2()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion(OptimumType.Min);
        QuantitativeCriterionValue value = (QuantitativeCriterionValue)(criterion.WithValue(3));
        Criterion criterion2 = criterion.WithValue(-3).KeyCriterion;
        criterion.WithValue(5);
        
        // No SaveWorstAndBestValueOfCriterion call precedes this one, yet the expected 0.5 is
        // unchanged. Callers are therefore not required to save the bounds first.
        MethodHelper.SetNormalizeValue(value);
        
        Assert.AreEqual(0.5, value.NormalizedValue, double.Epsilon);
    }

    [TestMethod]
    public void SetNormalizeValue_MinTypeCriterion_ReturnLinearNormalizedWeight3()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion(OptimumType.Min);
        QuantitativeCriterionValue value = (QuantitativeCriterionValue)(criterion.WithValue(3));
        Criterion criterion2 = criterion.WithValue(-3).KeyCriterion;
        Criterion criterion3 = criterion.WithValue(5).KeyCriterion;
        
        MethodHelper.SetNormalizeValue(value);
        
        Assert.AreEqual(0.5, value.NormalizedValue, double.Epsilon);
    }

    [TestMethod]
    public void SetNormalizeValue_MaxTypeCriterion_ReturnLinearNormalizedWeight()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion(OptimumType.Max);
        QuantitativeCriterionValue value = (QuantitativeCriterionValue)(criterion.WithValue(3));
        Criterion criterion2 = criterion.WithValue(-3).KeyCriterion;
        criterion.WithValue(5);
        
        criterion.SaveWorstAndBestValueOfCriterion();
        MethodHelper.SetNormalizeValue(value);
        
        // Same values as the Min case, but a Max goal is expected to give 0.8 for the value 3.
        Assert.AreEqual(0.8, value.NormalizedValue, double.Epsilon);
    }

    [TestMethod]
    public void SetNormalizeValue_MaxTypeCriterion_ReturnLinearNormalizedWeight2()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion(OptimumType.Max);
        QuantitativeCriterionValue value = (QuantitativeCriterionValue)(criterion.WithValue(3));
        Criterion criterion2 = criterion.WithValue(-3).KeyCriterion;
        criterion.WithValue(5);

        MethodHelper.SetNormalizeValue(value);
        
        Assert.AreEqual(0.8, value.NormalizedValue, double.Epsilon);
    }

    [TestMethod]
    public void SetNormalizeValue_MaxTypeCriterion_ReturnLinearNormalizedWeight3()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion(OptimumType.Max);
        QuantitativeCriterionValue value = (QuantitativeCriterionValue)(criterion.WithValue(3));
        Criterion criterion2 = criterion.WithValue(-3).KeyCriterion;
        Criterion criterion3 = criterion.WithValue(5).KeyCriterion;
        
        MethodHelper.SetNormalizeValue(value);
        
        Assert.AreEqual(0.8, value.NormalizedValue, double.Epsilon);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceEmptyMaximum_MaximumHasNewValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);

        // A single value 1 fills the empty maximum. The matching minimum test below expects that
        // same value as the minimum.
        criterion.SaveWorstAndBestValueOfCriterion();
        
        Assert.AreEqual(1, criterion.Maximum);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceExistingHeigherMaximum_MaximumHasOldValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);
        criterion.SaveWorstAndBestValueOfCriterion();
        criterion.WithValue(0);
        // The first save set both bounds to 1. WithValue(0) then adds a lower value, and this save
        // receives an explicit list holding 2. The maximum is still expected to be 1, so the
        // listed 2 does not raise it.
        criterion.SaveWorstAndBestValueOfCriterion(new List<CriterionValue>(){ new QuantitativeCriterionValue(criterion, 2)} );
        
        Assert.AreEqual(1, criterion.Maximum);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceExistingLowerMaximum_MaximumHasNewValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);
        criterion.SaveWorstAndBestValueOfCriterion();
        criterion.WithValue(0);
        criterion.SaveWorstAndBestValueOfCriterion(new List<CriterionValue>(){ new QuantitativeCriterionValue(criterion, 2)} );
        
        Assert.AreEqual(1, criterion.Maximum);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceEmptyMinimum_MinimumHasNewValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);

        criterion.SaveWorstAndBestValueOfCriterion();
        
        Assert.AreEqual(1, criterion.Minimum);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceExistingHeigherMinimum_MinimumHasNewValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);
        criterion.SaveWorstAndBestValueOfCriterion();
        criterion.WithValue(0);
        criterion.SaveWorstAndBestValueOfCriterion(new List<CriterionValue>(){ new QuantitativeCriterionValue(criterion, 2)} );
        
        // Same sequence as the maximum tests: the 0 added through WithValue is expected to lower
        // the minimum from 1 to 0.
        Assert.AreEqual(0, criterion.Minimum);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceExistingLowerMinimum_MinimumHasOldValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);
        criterion.SaveWorstAndBestValueOfCriterion();
        criterion.WithValue(0);
        criterion.SaveWorstAndBestValueOfCriterion(new List<CriterionValue>(){ new QuantitativeCriterionValue(criterion, 2)} );
        
        Assert.AreEqual(0, criterion.Minimum);
    }

    [TestMethod]
    public void SaveWorstAndBestValueOfCriterion_ReplaceEmptyMaximumAndMinimum_MaximumAndMinimumHasSameValue()
    {
        QuantitativeCriterion criterion = new QuantitativeCriterion();
        criterion.WithValue(1);

        criterion.SaveWorstAndBestValueOfCriterion();
        
        // With only one value, both bounds coincide at that value.
        Assert.AreEqual(1, criterion.Maximum);
        Assert.AreEqual(1, criterion.Minimum);
    }

    [TestMethod]
    public void SortCriteriaByOrder_CriteriaWithoutWeightDuplicity_ReturnsOrder()
    {
        Variant variant = new Variant("variant1");
        // Values are added in weight order 4, 1, 2, 3, so the result must reorder them rather than
        // keep insertion order.
        variant.WithCriterionValue(new RankingCriterionValue(new RankingCriterion(4, "criterion4"), 4))
            .WithCriterionValue(new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 1))
            .WithCriterionValue(new RankingCriterionValue(new RankingCriterion(2, "criterion2"), 2))
            .WithCriterionValue(new RankingCriterionValue(new RankingCriterion(3, "criterion3"), 3));
        
        List<string> expectedList = new List<string>() { "criterion1", "criterion2", "criterion3", "criterion4" };
        
        // SortCriteriaByOrder on a Variant returns criterion names ordered by ascending weight.
        Assert.IsTrue(expectedList.SequenceEqual(variant.SortCriteriaByOrder()));
    }

    [TestMethod]
    public void SortCriteriaByOrder_CriteriaWithWeightDuplicity_ReturnsOrder()
    {
        // Every value here refers to a criterion named criterion1, yet the expected list contains
        // criterion2 and criterion4. Order and names therefore come from the dictionary keys, not
        // from the values' criteria.
        Dictionary<Criterion, CriterionValue> dict = new Dictionary<Criterion, CriterionValue>()
        {
            { new RankingCriterion(4, "criterion4"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 4) },
            { new RankingCriterion(1, "criterion1"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 1) },
            { new RankingCriterion(2, "criterion2"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 2) },
            { new RankingCriterion(2, "criterion2"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 3) }
        };
        
        // Both keys with weight 2 appear, so this sort keeps ties.
        List<string> expectedList = new List<string>() { "criterion1", "criterion2", "criterion2", "criterion4" };
        
        Assert.IsTrue(expectedList.SequenceEqual(MethodHelper.SortCriteriaByOrder(dict)));
    }

    [TestMethod]
    public void SortCriteriaByOrderWithoutDuplicity_CriteriaWithoutWeightDuplicity_ReturnsOrder()
    {
        Variant variant = new Variant("variant1");
        variant.WithCriterionValue(new RankingCriterionValue(new RankingCriterion(4, "criterion4"), 4))
            .WithCriterionValue(new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 1))
            .WithCriterionValue(new RankingCriterionValue(new RankingCriterion(2, "criterion2"), 2))
            .WithCriterionValue(new RankingCriterionValue(new RankingCriterion(3, "criterion3"), 3));
        
        List<string> expectedList = new List<string>() { "criterion1", "criterion2", "criterion3", "criterion4" };
        
        // With distinct weights, the duplicate-rejecting sort gives the same order as the plain
        // one.
        Assert.IsTrue(expectedList.SequenceEqual(variant.SortCriteriaByOrderWithoutDuplicity()));
    }

    [TestMethod]
    public void SortCriteriaByOrderWithoutDuplicity_CriteriaWithWeightDuplicity_ThrowsException()
    {
        Dictionary<Criterion, CriterionValue> dict = new Dictionary<Criterion, CriterionValue>()
        {
            { new RankingCriterion(4, "criterion4"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 4) },
            { new RankingCriterion(1, "criterion1"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 1) },
            { new RankingCriterion(2, "criterion2"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 2) },
            { new RankingCriterion(1, "criterion3"), new RankingCriterionValue(new RankingCriterion(1, "criterion1"), 3) }
        };
        
        // criterion1 and criterion3 both carry weight 1, and that tie must make the sort throw
        // InvalidOperationException.
        Assert.ThrowsException<InvalidOperationException>(() => MethodHelper.SortCriteriaByOrderWithoutDuplicity(dict));
    }
}
