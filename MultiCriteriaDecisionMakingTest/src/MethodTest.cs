/*
 * Tests run each decision method end to end on small hand-made data sets and check the ranked
 * variants it returns. Helpers build criteria flagged as measuring and fill variants with values
 * paired to criteria by position. Both go to a new DecisionController, and the variants list from
 * GetSortedOptimalVariantsByMethod is what gets compared. SequenceEqual checks both which variants
 * come back and their order.
 */
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Methods;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class MethodTest
{
    /// <summary>
    /// Builds a QuantitativeCriterion with IsMeasuring set and, unless told otherwise, a Max goal.
    /// </summary>
    private static QuantitativeCriterion RankingCriterion(double weight, string name, EnumCriterionGoal goal = EnumCriterionGoal.Max)
        => new QuantitativeCriterion(name, goal, weight) { IsMeasuring = true };

    private static Variant NewVariant(string name, QuantitativeCriterion[] criteria, params double[] values)
    {
        Variant variant = new Variant(name);
        // Values pair with criteria by index, and fewer values leave the last criteria without a
        // value, as variantD relies on below. More values than criteria would index past the array
        // and throw.
        for (int i = 0; i < values.Length; i++)
            variant.AddCriterionValue(criteria[i], values[i]);
        return variant;
    }

    private static List<Variant> Evaluate(EnumMethod method, QuantitativeCriterion[] criteria, Variant[] variants, bool autoComputeWeight = false)
    {
        DecisionController controller = new DecisionController();
        foreach (QuantitativeCriterion criterion in criteria)
            controller.AddCriterion(criterion);
        // Variants go straight into the Variants list rather than through an add method, and the
        // result tuple is reduced to its variants.
        controller.Variants.AddRange(variants);
        return controller.GetSortedOptimalVariantsByMethod(method, autoComputeWeight).variants;
    }

    [TestMethod]
    public void ElectreI_Evaluate_ReturnsBestVariant()
    {
        QuantitativeCriterion[] criteria = { RankingCriterion(1, "criterionIn"), RankingCriterion(1, "criterionDe") };
        
        Variant variantA = NewVariant("variantA", criteria, 1, 1);
        Variant variantB = NewVariant("variantB", criteria, 2, 2);
        Variant variantC = NewVariant("variantC", criteria, 1, 2);
        
        Variant[] expectedVariants = new[] { variantB };
        
        // variantB is at least as high as both others on both Max criteria, and the test expects
        // it as the only variant returned.
        Assert.IsTrue(expectedVariants.SequenceEqual(Evaluate(EnumMethod.ElectreI, criteria, new[] { variantA, variantB, variantC })));
    }

    [TestMethod]
    public void LexicographicMethod_Evaluate_ReturnsBestVariant()
    {
        QuantitativeCriterion[] criteria = { RankingCriterion(2, "criterionI"), RankingCriterion(1, "criterion2") };
        
        Variant variantA = NewVariant("variantA", criteria, 1, 1);
        Variant variantB = NewVariant("variantB", criteria, 2, 2);
        Variant variantC = NewVariant("variantC", criteria, 1, 2);
        
        Variant[] expectedVariants = new[] { variantB };
        
        // criterionI has the larger weight 2, so it is compared first, and variantB's 2 there
        // beats the 1 of the others.
        Assert.IsTrue(expectedVariants.SequenceEqual(Evaluate(EnumMethod.Lexicographic, criteria, new[] { variantA, variantB, variantC })));
    }

    [TestMethod]
    public void LexicographicMethod_EqualWeights_ThrowsSameWeightError()
    {
        QuantitativeCriterion[] criteria = { RankingCriterion(1, "criterionI"), RankingCriterion(1, "criterion2") };

        var exception = Assert.ThrowsException<ArgumentException>(() => Evaluate(EnumMethod.Lexicographic, criteria, new[] { NewVariant("variantA", criteria, 1, 1) }));
        // Equal weights give no order to compare in, so the method must throw ArgumentException
        // carrying the TWO_CRITERIA_HAS_SAME_WEIGHT message.
        Assert.AreEqual(MethodHelper.TWO_CRITERIA_HAS_SAME_WEIGHT, exception.Message);
    }

    [TestMethod]
    public void Oreste_Evaluate_ReturnsBestVariant()
    {
        QuantitativeCriterion[] criteria =
        {
            RankingCriterion(3, "criterion1", EnumCriterionGoal.Min),
            RankingCriterion(2, "criterion2", EnumCriterionGoal.Min),
            RankingCriterion(1, "criterion3", EnumCriterionGoal.Min)
        };

        // Pořadí kritérií 1, 2, 3; součty řádů: A 17, B 15.5, C 12.5 (nejmenší je nejlepší).
        Variant variantA = NewVariant("variantA", criteria, 2, 2, 2);
        Variant variantB = NewVariant("variantB", criteria, 2, 2, 1);
        Variant variantC = NewVariant("variantC", criteria, 1, 2, 2);
        
        Variant[] expectedVariants = new[] { variantC, variantB, variantA };
        
        Assert.IsTrue(expectedVariants.SequenceEqual(Evaluate(EnumMethod.Oreste, criteria, new[] { variantA, variantB, variantC })));
    }

    [TestMethod]
    public void SAW_Evaluate_ReturnsBestVariant()
    {
        QuantitativeCriterion[] criteria = { RankingCriterion(1, "criterionI"), RankingCriterion(1, "criterion2") };
        
        Variant variantA = NewVariant("variantA", criteria, 1, 1);
        Variant variantB = NewVariant("variantB", criteria, 2, 2);
        Variant variantC = NewVariant("variantC", criteria, 1, 2);
        
        // All three variants come back: B with values 2 and 2, then C with 1 and 2, then A with 1
        // and 1.
        Variant[] expectedVariants = new[] { variantB, variantC, variantA };
        
        Assert.IsTrue(expectedVariants.SequenceEqual(Evaluate(EnumMethod.WSA, criteria, new[] { variantA, variantB, variantC })));
        Assert.AreEqual(0.5, variantC.EvaluatedWeight);
        // criterion2 values across the variants are 1, 2 and 2, so C holds the best one, which is
        // expected to normalize to 1. C's overall score is expected to be 0.5.
        Assert.AreEqual(1d, variantC["criterion2"].NormalizeWeight);
    }

    [TestMethod]
    public void SAW_AutoComputeWeight_UsesEqualWeightsAndLeavesOutVariantWithoutValue()
    {
        QuantitativeCriterion[] criteria = { RankingCriterion(0, "criterionI"), RankingCriterion(0, "criterion2") };

        Variant variantA = NewVariant("variantA", criteria, 1, 3);
        Variant variantB = NewVariant("variantB", criteria, 3, 3);
        Variant variantD = NewVariant("variantD", criteria, 9);

        // Both weights are 0 and autoComputeWeight is on, so the weights get filled in. variantD
        // has no criterion2 value and is expected to be missing from the results.
        List<Variant> results = Evaluate(EnumMethod.WSA, criteria, new[] { variantA, variantB, variantD }, autoComputeWeight: true);

        Assert.IsTrue(new[] { variantB, variantA }.SequenceEqual(results));
        // The first criterion's computed weight is 0.5, an equal split over the two criteria.
        Assert.AreEqual(0.5, criteria[0].NormalizedWeight);
    }

    [TestMethod]
    public void Topsis_Evaluate_ReturnsBestVariant()
    {
        QuantitativeCriterion[] criteria = { RankingCriterion(1, "criterionI", EnumCriterionGoal.Min), RankingCriterion(1, "criterion2") };
        
        Variant variantA = NewVariant("variantA", criteria, 12, 0);
        Variant variantC = NewVariant("variantC", criteria, 3, 15);
        Variant variantD = NewVariant("variantD", criteria, 7, 6);
        Variant variantE = NewVariant("variantE", criteria, 2, 15);

        // criterionI is minimized, and variantE has its lowest value 2 while tying variantC on the
        // highest criterion2 value 15. It is best on both criteria, so it is expected first with a
        // score of 1.
        IList<Variant> results = Evaluate(EnumMethod.Topsis, criteria, new[] { variantA, variantC, variantD, variantE });
        
        Assert.AreEqual(results[0], variantE);
        Assert.AreEqual(1d, variantE.EvaluatedWeight);
    }
}
