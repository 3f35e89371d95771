/*
 * Tests cover how a Variant stores one value per criterion and the three ways to read it back by
 * criterion name. Each way has its own response to a missing name.
 */
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class VariantTest
{
    [TestMethod]
    public void AddCriterionValue_AddValueToCriterion_ReturnCriterionValue()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        variant.AddCriterionValue(criterion, 1);

        // The value is looked up by the criterion's name string and comes back as the double 1.
        Assert.AreEqual(1d, variant["criterion1"].Value);
    }

    [TestMethod]
    public void GetCriterionValues_AddValueToCriterion_ReturnNotEmptyResult()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        variant.AddCriterionValue(criterion, 1);

        Assert.AreEqual(1, variant.GetCriterionValues().Count());
    }

    [TestMethod]
    public void TryGetCriterionValue_GetNonExistingCriterion_ReturnFalse()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        
        // On a name never added, TryGetCriterionValue returns false rather than throwing.
        Assert.IsFalse(variant.TryGetCriterionValue(criterion.Name, out _));
    }

    [TestMethod]
    public void AddCriterionValue_AddExistingCriterionValue_ThrowsException()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        variant.AddCriterionValue(criterion, 1);
        
        // A second value for the same criterion is refused with ArgumentException.
        Assert.ThrowsException<ArgumentException>(() => variant.AddCriterionValue(criterion, 1));
    }

    [TestMethod]
    public void GetCriterionValueOrDefault_GetNonExistingCriterion_ReturnNull()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        
        // GetCriterionValueOrDefault gives null for a missing name, while the last test expects
        // the indexer to throw ArgumentException in the same situation.
        Assert.IsNull(variant.GetCriterionValueOrDefault(criterion.Name));
    }

    [TestMethod]
    public void GetCriterionValueOrDefault_GetCriterion_ReturnNotNull()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        variant.AddCriterionValue(criterion, 1);
        
        Assert.IsNotNull(variant.GetCriterionValueOrDefault(criterion.Name));
    }

    [TestMethod]
    public void GetCriterionValueByName_GetCriterion_ReturnNotNull()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        variant.AddCriterionValue(criterion, 1);
        
        Assert.IsNotNull(variant["criterion1"]);
    }
    
    [TestMethod]
    public void GetCriterionValueByName_GetNonExistingCriterion_ThrowsException()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new QuantitativeCriterion("criterion1");
        variant.AddCriterionValue(criterion, 1);
        
        // The indexer throws ArgumentException on an unknown name. Callers that expect a name to
        // be absent use TryGetCriterionValue or GetCriterionValueOrDefault instead.
        Assert.ThrowsException<ArgumentException>(() => variant["criterion2"]);
    }
}
