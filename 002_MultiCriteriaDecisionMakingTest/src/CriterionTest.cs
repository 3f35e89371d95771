/*
 * Tests fix how a Criterion formats its FullName and how its Weight depends on the measuring flag.
 * They also check how ranking and qualitative values expose RawValue.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MultiCriteriaDecisionMaking;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class CriterionTest
{
    [TestMethod]
    public void FullName_ReturnNameAndDescription()
    {
        Criterion criterion = new(1, "Name", "Description");

        // A non-empty description is appended in parentheses after one space. The two following
        // tests expect just the name when the description is omitted or empty.
        Assert.AreEqual("Name (Description)", criterion.FullName);
    }

    [TestMethod]
    public void FullName_ReturnName()
    {
        Criterion criterion = new(1, "Name");

        Assert.AreEqual("Name", criterion.FullName);
    }
    
    [TestMethod]
    public void FullName_ReturnNameAndEmptyDescription()
    {
        Criterion criterion = new(1, "Name", "");

        Assert.AreEqual("Name", criterion.FullName);
    }

    [TestMethod]
    public void RawWeight_ReturnNonZeroWeightOfMeasuringCriterion()
    {
        Criterion criterion = new(1, "Name", isMeasuringCriterion: true);

        Assert.AreEqual(1, criterion.RawWeight);
    }

    [TestMethod]
    public void Weight_ReturnNonZeroWeightOfMeasuringCriterion()
    {
        Criterion criterion = new(1, "Name", isMeasuringCriterion: true);

        // With isMeasuringCriterion set, Weight equals the raw weight 1. Without it, the next test
        // expects 0 even though the raw weight is also 1.
        Assert.AreEqual(1, criterion.Weight);
    }

    [TestMethod]
    public void Weight_ReturnZeroWeightOfNonMeasuringCriterion()
    {
        Criterion criterion = new(1, "Name");

        Assert.AreEqual(0, criterion.Weight);
    }

    [TestMethod]
    public void CriterionValuePair_AddRankingCriterion_ReturnsValue()
    {
        Criterion rankingCriterion = new RankingCriterion(1, "Name");
        KeyValuePair<Criterion, CriterionValue> criterionValuePair = new(rankingCriterion, 
            new RankingCriterionValue(rankingCriterion, 1));
        
        Assert.AreEqual(1, criterionValuePair.Value.RawValue);
    }

    [TestMethod]
    public void CriterionValuePair_AddQualitativeCriterion_ReturnsValue()
    {
        // WithCategory maps the category "cat1" to 1, and a value built from that category reports
        // that number as RawValue.
        Criterion qualitativeCriterion = new QualitativeCriterion().WithCategory("cat1", 1);
        KeyValuePair<Criterion, CriterionValue> criterionValuePair = new KeyValuePair<Criterion, CriterionValue>(
            qualitativeCriterion, new QualitativeCriterionValue(qualitativeCriterion, "cat1"));
        
        Assert.AreEqual(1, criterionValuePair.Value.RawValue);
    }

    [TestMethod]
    public void CriterionValuePair_AddQualitativeCriterionWithNoCategories_ThrowsException()
    {
        Criterion qualitativeCriterion = new QualitativeCriterion();
        // With no categories defined, building the value for "cat1" throws. The exception
        // therefore comes from the QualitativeCriterionValue constructor inside the lambda, not
        // from the pair.
        Assert.ThrowsException<IndexOutOfRangeException>(() => 
            new KeyValuePair<Criterion, CriterionValue>(qualitativeCriterion, 
                new QualitativeCriterionValue(qualitativeCriterion, "cat1")));
    }
}
