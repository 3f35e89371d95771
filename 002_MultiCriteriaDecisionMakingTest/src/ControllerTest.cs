/*
 * Unit tests pin down how the Controller stores criteria and when FindTheBestVariants refuses to
 * run. Each test builds a fresh Controller and adds criteria and variants through AddCriterion and
 * AddVariantOfSolution. It then checks either the resulting collections or the exact exception
 * type. The later tests also show that running a method turns criterion weights into normalized
 * values that sum to one. Assert.ThrowsException passes only on the exact exception type, so
 * changing what the Controller throws, even to a subclass, breaks these tests.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MultiCriteriaDecisionMaking;

namespace MultiCriteriaDecisionMakingTest;

[TestClass]
public class ControllerTest
{
    [TestMethod]
    public void AddCriterion_InsertExistingQualitativeCriterion_ThrowsException()
    {
        Controller controller = new();
        QualitativeCriterion qualitativeCriterion = new QualitativeCriterion();

        controller.AddCriterion(qualitativeCriterion);
        // Adding the same instance a second time must fail. The expected type is
        // IndexOutOfRangeException, not an argument exception, so any change to that type has to
        // be mirrored here.
        Assert.ThrowsException<IndexOutOfRangeException>(() => controller.AddCriterion(qualitativeCriterion));
    }
    
    [TestMethod]
    public void AddCriterion_InsertExistingRankingCriterion_ThrowsException()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "Test");

        controller.AddCriterion(rankingCriterion);
        Assert.ThrowsException<IndexOutOfRangeException>(() => controller.AddCriterion(rankingCriterion));
    }
    
    [TestMethod]
    public void AddCriterion_InsertCriterionWithExistingName_ThrowsException()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        RankingCriterion rankingCriterion2 = new RankingCriterion(1, "NameA");

        controller.AddCriterion(rankingCriterion);
        // Two separate objects with the same name and weight are rejected, so the duplicate check
        // covers more than a repeated reference.
        Assert.ThrowsException<IndexOutOfRangeException>(() => controller.AddCriterion(rankingCriterion2));
    }
    
    [TestMethod]
    public void AddCriterion_InsertCriterion_NumberOfAllPossibleCriteriaIsEqualOne()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");

        controller.AddCriterion(rankingCriterion);
        // AllPossibleCriteria holds exactly the one criterion added. The ClearCriteria test below
        // expects that count to drop back to zero.
        Assert.AreEqual(1, controller.AllPossibleCriteria.Count);
    }
    
    [TestMethod]
    public void AddCriterion_InsertTwoCriteria_ReturnsCriteriaByName()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        RankingCriterion rankingCriterion2 = new RankingCriterion(2, "NameB");
        controller.AddCriterion(rankingCriterion);
        controller.AddCriterion(rankingCriterion2);
        
        // The string indexer returns the very instance that was added, found by its name.
        Assert.AreEqual(rankingCriterion, controller["NameA"]);
        Assert.AreEqual(rankingCriterion2, controller["NameB"]);
    }
    
    [TestMethod]
    public void AddCriterion_InsertTwoCriteria_ReturnsCriteriaByIndex()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        RankingCriterion rankingCriterion2 = new RankingCriterion(2, "NameB");
        controller.AddCriterion(rankingCriterion);
        controller.AddCriterion(rankingCriterion2);
        
        // Integer indexes follow insertion order: NameA, added first, sits at 0 and NameB at 1.
        Assert.AreEqual(rankingCriterion, controller[0]);
        Assert.AreEqual(rankingCriterion2, controller[1]);
    }
    
    [TestMethod]
    public void AddCriterion_InsertTwoCriteria_ReturnsCriteriaByIndex_ThrowsException()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        RankingCriterion rankingCriterion2 = new RankingCriterion(2, "NameB");
        controller.AddCriterion(rankingCriterion);
        controller.AddCriterion(rankingCriterion2);

        // A negative index must throw IndexOutOfRangeException. The next test repeats this with
        // -3, whose magnitude exceeds the two stored criteria.
        Assert.ThrowsException<IndexOutOfRangeException>(() => controller[-1]);
    }
    
    [TestMethod]
    public void AddCriterion_InsertTwoCriteria_ReturnsCriteriaByIndex_ThrowsException2()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        RankingCriterion rankingCriterion2 = new RankingCriterion(2, "NameB");
        controller.AddCriterion(rankingCriterion);
        controller.AddCriterion(rankingCriterion2);
        
        Assert.ThrowsException<IndexOutOfRangeException>(() => controller[-3]);
    }
    
    [TestMethod]
    public void GetCriterion_GetNonExistentCriteria_ThrowsException()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        controller.AddCriterion(rankingCriterion);
        
        // A missing name through GetCriterion throws InvalidDataException, a different type from
        // the IndexOutOfRangeException used by the add and index paths.
        Assert.ThrowsException<InvalidDataException>(() => controller.GetCriterion("NameB"));
    }

    [TestMethod]
    public void ClearCriteria_ClearCriteria_ReturnsZeroCriteria()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new RankingCriterion(1, "NameA");
        controller.AddCriterion(rankingCriterion);
        
        controller.ClearCriteria();

        Assert.AreEqual(0, controller.AllPossibleCriteria.Count);
    }

    [TestMethod]
    public void GetOptimalVariantsByMethod_NullMethod_ThrowsException()
    {
        Controller controller = new();
        // A null method argument is expected to surface as exactly NullReferenceException.
        Assert.ThrowsException<NullReferenceException>(() => controller.FindTheBestVariants(null));
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_NoCriteriaAndNoVariants_ThrowsException()
    {
        Controller controller = new();
        
        // With neither criteria nor variants, SAW evaluation must throw InvalidDataException. The
        // following tests supply one piece at a time and still expect the same exception.
        Assert.ThrowsException<InvalidDataException>(() => controller.FindTheBestVariants<SAW>());
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_NoCriteria_ThrowsException()
    {
        Controller controller = new();
        controller.AddVariantOfSolution("variantA");
        
        Assert.ThrowsException<InvalidDataException>(() => controller.FindTheBestVariants<SAW>());
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_NoMeasuringCriteria_ThrowsException()
    {
        Controller controller = new();
        // Built without the measuring flag, so the controller holds a criterion but none that
        // measures.
        RankingCriterion rankingCriterion = new(0, "criterionA");
        controller.AddCriterion(rankingCriterion);
        
        Assert.ThrowsException<InvalidDataException>(() => controller.FindTheBestVariants<SAW>());
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_NoVariants_ThrowsException()
    {
        Controller controller = new();
        RankingCriterion rankingCriterion = new(1, "criterionA");
        controller.AddCriterion(rankingCriterion);

        Assert.ThrowsException<InvalidDataException>(() => controller.FindTheBestVariants<SAW>());
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_ZeroWeightMeasuringCriterion_ThrowsException()
    {
        Controller controller = new();
        controller.AddVariantOfSolution("variantA");
        controller.AddCriterion(new RankingCriterion(0, "criterionA"));
        // The same string indexer reaches both the variant and the criterion by name. The
        // criterion is not flagged as measuring, so the single value given does not make
        // evaluation valid.
        controller["variantA"].AddCriterionValue(new RankingCriterionValue(controller["criterionA"], 1));

        Assert.ThrowsException<InvalidDataException>(() => controller.FindTheBestVariants<SAW>());
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_VariantWithoutMeasuringCriterion_ThrowsException()
    {
        Controller controller = new();
        controller.AddVariantOfSolution("variantA");
        // Only criterionA is measuring, but variantA holds a value only for criterionB. A variant
        // lacking a value for a measuring criterion must therefore make evaluation throw.
        controller.AddCriterion(new RankingCriterion(0, "criterionA", true));
        controller.AddCriterion(new RankingCriterion(1, "criterionB"));
        controller["variantA"].AddCriterionValue(new RankingCriterionValue(controller["criterionB"], 1));

        Assert.ThrowsException<InvalidDataException>(() => controller.FindTheBestVariants<SAW>());
    }
    
    [TestMethod]
    public void GetOptimalVariantsByMethod_RankOrderWeightMeasuringCriterion_HasNormalizedWeight()
    {
        Controller controller = new();
        controller.AddVariantOfSolution("variantA");
        controller.AddCriterion(new RankingCriterion(0, "criterionA", true));
        controller.AddCriterion(new RankingCriterion(1, "criterionB", true));
        controller["variantA"].AddCriterionValue(new RankingCriterionValue(controller["criterionA"], 2));
        controller["variantA"].AddCriterionValue(new RankingCriterionValue(controller["criterionB"], 1));
        
        // Running Topsis is what fills in the normalized Weight read below; the ranking it
        // produces is not checked here.
        controller.FindTheBestVariants<Topsis>();

        // Raw weights 0 and 1 become 2/3 and 1/3, so the lower raw weight takes the larger share
        // and the two sum to one. Rounding to four places and using double.Epsilon as the delta
        // amounts to exact equality with the rounded number.
        Assert.AreEqual(0.6667, Math.Round(controller.AllCriteria["criterionA"].Weight, 4), double.Epsilon);
        Assert.AreEqual(0.3333, Math.Round(controller.AllCriteria["criterionB"].Weight, 4), double.Epsilon);
    }

    [TestMethod]
    public void GetOptimalVariantsByMethod_SameWeightMeasuringCriterion_HasSameNormalizedWeight()
    {
        Controller controller = new();
        controller.AddVariantOfSolution("variantA");
        controller.AddCriterion(new RankingCriterion(2, "criterionA", true));
        controller.AddCriterion(new RankingCriterion(2, "criterionB", true));
        controller["variantA"].AddCriterionValue(new RankingCriterionValue(controller["criterionA"], 2));
        controller["variantA"].AddCriterionValue(new RankingCriterionValue(controller["criterionB"], 1));
        
        controller.FindTheBestVariants<Topsis>();

        // Equal raw weights of 2 split evenly to 0.5 each, even though variantA holds different
        // values for the two criteria.
        Assert.AreEqual(0.5, Math.Round(controller.AllCriteria["criterionA"].Weight, 4), double.Epsilon);
        Assert.AreEqual(0.5, Math.Round(controller.AllCriteria["criterionB"].Weight, 4), double.Epsilon);
    }
}
