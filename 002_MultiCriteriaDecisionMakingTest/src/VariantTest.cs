using Microsoft.VisualStudio.TestTools.UnitTesting;
using MultiCriteriaDecisionMaking;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class VariantTest
{
    [TestMethod]
    public void AddCriterionValue_AddValueToCriterion_ReturnCriterionValue()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        criterion.WithValue(1);

        Assert.AreEqual(1, variant.GetCriterionValue(criterion).RawValue);
    }

    [TestMethod]
    public void GetCriterionValues_AddValueToCriterion_ReturnNotEmptyResult()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        criterion.WithValue(1);

        Assert.AreEqual(1, variant.AllCriterionValues.Count);
    }

    [TestMethod]
    public void TryGetCriterionValue_GetNonExistingCriterion_ReturnFalse()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        
        Assert.IsFalse(variant.TryGetCriterionValue(criterion, out _));
    }

    [TestMethod]
    public void AddCriterionValue_AddExistingCriterionValue_ThrowsException()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        variant.WithCriterionValue(criterion.WithValue(1));
        
        Assert.ThrowsException<ArgumentException>(() => criterion.WithValue(1));
    }

    [TestMethod]
    public void GetCriterionValueOrDefault_GetNonExistingCriterion_ReturnNull()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        
        Assert.IsNull(variant.GetCriterionValueOrDefault(criterion));
    }

    [TestMethod]
    public void GetCriterionValueOrDefault_GetCriterion_ReturnNotNull()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        variant.WithCriterionValue(criterion.WithValue(1));
        
        Assert.IsNotNull(variant.GetCriterionValueOrDefault(criterion));
    }

    [TestMethod]
    public void GetCriterionValueByName_GetCriterion_ReturnNotNull()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        variant.WithCriterionValue(criterion.WithValue(1));
        
        Assert.IsNotNull(variant.GetCriterionValueByName("criterion1"));
    }
    
    [TestMethod]
    public void GetCriterionValueByName_GetNonExistingCriterion_ThrowsException()
    {
        Variant variant = new Variant("variant1");
        Criterion criterion = new Criterion(1, "criterion1");
        variant.WithCriterionValue(criterion.WithValue(1));
        
        Assert.ThrowsException<IndexOutOfRangeException>(() => variant.GetCriterionValueByName("criterion2"));
    }
}
