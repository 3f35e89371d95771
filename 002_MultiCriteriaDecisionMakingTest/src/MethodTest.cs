using Microsoft.VisualStudio.TestTools.UnitTesting;
using MultiCriteriaDecisionMaking;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class MethodTest
{
    [TestMethod]
    public void ElectreI_Evaluate_ReturnsBestVariant()
    {
        Method method = new ElectreI();
        RankingCriterion criterionIn = new RankingCriterion(1, "criterionIn");
        RankingCriterion criterionDe = new RankingCriterion(1, "criterionDe", isMeasuringCriterion: true);
        
        Variant variantA = new Variant("variantA").WithCriterionValue(new RankingCriterionValue(criterionIn, 1))
            .WithCriterionValue(new RankingCriterionValue(criterionDe, 1));
        Variant variantB = new Variant("variantB").WithCriterionValue(new RankingCriterionValue(criterionIn, 2))
            .WithCriterionValue(new RankingCriterionValue(criterionDe, 2));
        Variant variantC = new Variant("variantC").WithCriterionValue(new RankingCriterionValue(criterionIn, 1))
            .WithCriterionValue(new RankingCriterionValue(criterionDe, 2));
        
        Variant[] expectedVariants = new[] { variantB };
        
        Assert.IsTrue(expectedVariants.SequenceEqual(method.Evaluate(new List<Variant>(){ variantA, variantB, variantC })));
    }

    [TestMethod]
    public void LexicographicMethod_Evaluate_ReturnsBestVariant()
    {
        Method method = new LexicographicMethod();
        RankingCriterion criterionI = new RankingCriterion(2, "criterionI", isMeasuringCriterion: true);
        RankingCriterion criterion2 = new RankingCriterion(1, "criterion2", isMeasuringCriterion: true);
        
        Variant variantA = new Variant("variantA").WithCriterionValue(new RankingCriterionValue(criterionI, 1))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 1));
        Variant variantB = new Variant("variantB").WithCriterionValue(new RankingCriterionValue(criterionI, 2))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2));
        Variant variantC = new Variant("variantC").WithCriterionValue(new RankingCriterionValue(criterionI, 1))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2));
        
        Variant[] expectedVariants = new[] { variantB };
        
        Assert.IsTrue(expectedVariants.SequenceEqual(method.Evaluate(new List<Variant>() { variantA, variantB, variantC })));
    }

    [TestMethod]
    public void Oreste_Evaluate_ReturnsBestVariant()
    {
        Method method = new Oreste();
        RankingCriterion criterion1 = new RankingCriterion(3, "criterion1", isMeasuringCriterion: true);
        RankingCriterion criterion2 = new RankingCriterion(2, "criterion2", isMeasuringCriterion: true);
        RankingCriterion criterion3 = new RankingCriterion(1, "criterion3", isMeasuringCriterion: true);

        Variant variantA = new Variant("variantA").WithCriterionValue(new RankingCriterionValue(criterion1, 2))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2)).WithCriterionValue(new RankingCriterionValue(criterion3, 2));
        Variant variantB = new Variant("variantB").WithCriterionValue(new RankingCriterionValue(criterion1, 2))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2)).WithCriterionValue(new RankingCriterionValue(criterion3, 1));
        Variant variantC = new Variant("variantC").WithCriterionValue(new RankingCriterionValue(criterion1, 1))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2)).WithCriterionValue(new RankingCriterionValue(criterion3, 2));
        
        Variant[] expectedVariants = new[] { variantC };
        
        Assert.IsTrue(expectedVariants.SequenceEqual(method.Evaluate(new List<Variant>() { variantA, variantB, variantC })));
    }

    [TestMethod]
    public void SAW_Evaluate_ReturnsBestVariant()
    {
        Method method = new SAW();
        RankingCriterion criterionI = new RankingCriterion(1, "criterionI", isMeasuringCriterion: true);
        RankingCriterion criterion2 = new RankingCriterion(1, "criterion2", isMeasuringCriterion: true);
        
        Variant variantA = new Variant("variantA").WithCriterionValue(new RankingCriterionValue(criterionI, 1))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 1));
        Variant variantB = new Variant("variantB").WithCriterionValue(new RankingCriterionValue(criterionI, 2))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2));
        Variant variantC = new Variant("variantC").WithCriterionValue(new RankingCriterionValue(criterionI, 1))
            .WithCriterionValue(new RankingCriterionValue(criterion2, 2));
        
        Variant[] expectedVariants = new[] { variantB };
        
        Assert.IsTrue(expectedVariants.SequenceEqual(method.Evaluate(new List<Variant>() { variantA, variantB, variantC })));
    }

    [TestMethod]
    public void Topsis_Evaluate_ReturnsBestVariant()
    {
        Method method = new Topsis();
        QuantitativeCriterion criterionI = new QuantitativeCriterion(orderInPriority: 1) {IsMeasuringCriterion = true};
        QuantitativeCriterion criterion2 = new QuantitativeCriterion(orderInPriority: 1) {IsMeasuringCriterion = true};
        
        Variant variantA = new Variant("variantA");
        variantA.WithCriterionValue(criterionI.WithValue(12));
        variantA.WithCriterionValue(criterion2.WithValue(0));
        Variant variantC = new Variant("variantC");
        variantC.WithCriterionValue(criterionI.WithValue(3));
        variantC.WithCriterionValue(criterion2.WithValue(15));
        Variant variantD = new Variant("variantD");
        variantD.WithCriterionValue(criterionI.WithValue(7));
        variantD.WithCriterionValue(criterion2.WithValue(6));
        Variant variantE = new Variant("variantE");
        variantE.WithCriterionValue(criterionI.WithValue(2));
        variantE.WithCriterionValue(criterion2.WithValue(15));

        IList<Variant> results = method.Evaluate(new List<Variant>() { variantA, variantC, variantD, variantE });
        
        Assert.AreEqual(results[0], variantE);
    }
}
