/*
 * Exercises DecisionController through its public members: adding criteria, looking them up by
 * name or index, clearing them, and evaluating variants with a chosen method. Every test builds a
 * fresh controller, so no state is shared between tests. Criteria go in through AddCriterion,
 * while variants are added straight to the Variants collection. Failure paths use
 * Assert.ThrowsException, which in MSTest passes only when the thrown type matches exactly, so a
 * derived type such as ArgumentOutOfRangeException would fail these tests. The last tests check
 * that GetResultOfLastSuccessfulEvaluatedMethod only reflects an evaluation that finished without
 * throwing.
 */
using MultiCriteriaDecisionMaking;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMakingTest
{
    [TestClass]
    public class ControllerTest
    {
        /// <summary>
        /// Testuje přidání kvalitativního kritéria, když kritérium již existuje
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertExistingQualitativeCriterion_ThrowsException()
        {
            DecisionController controller = new DecisionController();

            // The qualitative constructor takes the number before the goal, while the quantitative
            // one takes the goal first.
            QualitativeCriterion criterion = new QualitativeCriterion("Criterion", 0, EnumCriterionGoal.Max);

            controller.AddCriterion(criterion);

            // The duplicate add is wrapped in a lambda so its exception is raised inside
            // ThrowsException and does not end the test before the assertion.
            Action act = () => controller.AddCriterion(criterion);

            // Exactly ArgumentException is expected, and the first add must succeed for the
            // duplicate check to be reached.
            Assert.ThrowsException<ArgumentException>(act);
        }

        /// <summary>
        /// Testuje přidání kvantitativního kritéria, když kritérium již existuje
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertExistingQuantitativeCriterion_ThrowsException()
        {
            DecisionController controller = new DecisionController();

            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion);

            Action act = () => controller.AddCriterion(criterion);

            Assert.ThrowsException<ArgumentException>(act);
        }

        /// <summary>
        /// Testuje přidání kritéria s existujícím názvem
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertCriterionWithExistingName_ThrowsException()
        {
            DecisionController controller = new DecisionController();

            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion1);

            // A qualitative criterion that reuses a quantitative criterion's name is also
            // rejected, so names must be unique across both criterion kinds, whatever the object
            // or its type.
            Action act = () => controller.AddCriterion(new QualitativeCriterion("Criterion", 0, EnumCriterionGoal.Max));

            Assert.ThrowsException<ArgumentException>(act);
        }

        /// <summary>
        /// Testuje přidání kritéria
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertCriterion_NumberOfAllPossibleCriteriaIsEqualOne()
        {
            DecisionController controller = new DecisionController();

            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion);

            // One criterion with weight 0 and IsMeasuring left at its default still counts as one
            // in NumberOfAllPossibleCriteria.
            Assert.AreEqual(1, controller.NumberOfAllPossibleCriteria);
        }

        /// <summary>
        /// Testuje přidání dvou kritérií a vrácení kritéria podle názvu
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertTwoCriteria_ReturnsCriteriaByName()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);

            // Assert.AreEqual goes through Equals, so with default reference equality this
            // confirms the controller returns the same instances that were added, each under its
            // own name.
            Assert.AreEqual(criterion1, controller.GetCriterion("Criterion1"));
            Assert.AreEqual(criterion2, controller.GetCriterion("Criterion2"));
        }

        /// <summary>
        /// Testuje přidání dvou kritérií a vrácení kritéria podle indexu
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertTwoCriteria_ReturnsCriteriaByIndex()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);

            // Index 0 and 1 map to the first and second added criterion, so index lookups follow
            // insertion order.
            Assert.AreEqual(criterion1, controller.GetCriterionByIndex(0));
            Assert.AreEqual(criterion2, controller.GetCriterionByIndex(1));
        }

        /// <summary>
        /// Testuje přidání dvou kritérií a vrácení kritéria podle indexu za koncem
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertTwoCriteria_IndexAfterLast_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);

            // With two criteria the valid indexes are 0 and 1. Index 2, equal to the count, must
            // raise exactly ArgumentException and not a list's out-of-range exception.
            Assert.ThrowsException<ArgumentException>(() => controller.GetCriterionByIndex(2));
        }

        /// <summary>
        /// Testuje přidání dvou kritérií a vrácení kritéria podle záporného indexu
        /// </summary>
        [TestMethod]
        public void AddCriterion_InsertTwoCriteria_NegativeIndex_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);

            // The lower bound is checked as well: -1 must raise the same ArgumentException as an
            // index past the end.
            Assert.ThrowsException<ArgumentException>(() => controller.GetCriterionByIndex(-1));
        }

        /// <summary>
        /// Testuje přidání kritéria a vrácení jiného kritéria
        /// </summary>
        [TestMethod]
        public void GetCriterion_GetNonExistentCriteria_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion);

            // An unknown name must throw ArgumentException rather than return null, even when
            // other criteria exist.
            Assert.ThrowsException<ArgumentException>(() => controller.GetCriterion("NonExistentCriterion"));
        }

        /// <summary>
        /// Testuje přidání kritérií a vymazání seznamu kritérií
        /// </summary>
        [TestMethod]
        public void ClearCriteria_ClearCriteria_ReturnsZeroCriteria()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 0);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);
            // ClearCriteria brings the count from 2 to 0. Whether variants are affected is not
            // checked here.
            controller.ClearCriteria();

            Assert.AreEqual(0, controller.NumberOfAllPossibleCriteria);
        }

        /// <summary>
        /// Testuje vyhodnocení bez metody
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_NullMethod_ThrowsException()
        {
            DecisionController controller = new DecisionController();

            // Passing null means the method parameter is nullable. The guard must raise
            // ArgumentException while the controller still has no criteria or variants.
            Assert.ThrowsException<ArgumentException>(() => controller.GetSortedOptimalVariantsByMethod(null, false));
        }

        /// <summary>
        /// Testuje vyhodnocení bez zadaných kritérií a variant
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_NoCriteriaAndNoVariants_ThrowsException()
        {
            DecisionController controller = new DecisionController();

            // These validation tests expect exactly the base Exception type, so any more specific
            // type thrown by the evaluation checks would make them fail.
            Assert.ThrowsException<Exception>(() => controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false));
        }

        /// <summary>
        /// Testuje vyhodnocení bez zadaných kritérií
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_NoCriteria_ThrowsException()
        {
            DecisionController controller = new DecisionController();

            // One variant but no criteria must still be rejected.
            controller.Variants.Add(new Variant("Variant1"));

            Assert.ThrowsException<Exception>(() => controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false));
        }

        /// <summary>
        /// Testuje vyhodnocení bez měřených kritérií
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_NoMeasuringCriteria_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            // With IsMeasuring false the only criterion is excluded, so even a variant with the
            // value 100 leaves nothing to evaluate and the call must throw.
            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0)
            {
                IsMeasuring = false
            };
            Variant variant = new Variant("Variant1");

            variant.AddCriterionValue(criterion, 100d);

            controller.AddCriterion(criterion);
            controller.Variants.Add(variant);

            Assert.ThrowsException<Exception>(() => controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false));
        }

        /// <summary>
        /// Testuje vyhodnocení bez zadaných variant
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_NoVariants_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            // No variant is added. Only the exact Exception type is asserted, not which validation
            // raised it.
            controller.AddCriterion(new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0)
            {
                IsMeasuring = true
            });

            Assert.ThrowsException<Exception>(() => controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false));
        }

        /// <summary>
        /// Testuje vyhodnocení s nulovou váhou měřeného kritéria
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_ZeroWeightMeasuringCriterion_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            // Here the criterion is measuring and the variant has a value, so the weight of 0 is
            // the condition expected to stop the evaluation.
            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0)
            {
                IsMeasuring = true
            };
            Variant variant = new Variant("Variant1");

            variant.AddCriterionValue(criterion, 100d);

            controller.AddCriterion(criterion);
            controller.Variants.Add(variant);

            Assert.ThrowsException<Exception>(() => controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false));
        }

        /// <summary>
        /// Testuje vyhodnocení, když varianta nemá hodnotu měřeného kritéria
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_VariantWithoutMeasuringCriterion_ThrowsException()
        {
            DecisionController controller = new DecisionController();
            // The variant has no value for the criterion, and the criterion also keeps weight 0
            // and the default IsMeasuring. The expected Exception may therefore come from any of
            // these conditions; only its type is checked.
            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            Variant variant = new Variant("Variant1");

            controller.AddCriterion(criterion);
            controller.Variants.Add(variant);

            Assert.ThrowsException<Exception>(() => controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false));
        }

        /// <summary>
        /// Testuje vyhodnocení s vahou měřeného kritéria větší než jedna v pořadí podle vah
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_RankOrderWeightMeasuringCriterion_HasNormalizedWeight()
        {
            DecisionController controller = new DecisionController();
            // Raw weights 1 and 2 with equal values of 100: the raw weight 2 already exceeds 1, so
            // the assertion fails if any returned criterion has a NormalizedWeight above 1.
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 1)
            {
                IsMeasuring = true
            };
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 2)
            {
                IsMeasuring = true
            };
            Variant variant = new Variant("Variant1");

            variant.AddCriterionValue(criterion1, 100d);
            variant.AddCriterionValue(criterion2, 100d);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);
            controller.Variants.Add(variant);

            // The criterion list of the returned result carries each criterion with the
            // NormalizedWeight computed during this call.
            Assert.IsFalse(controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false)
                .criterion
                .Any(x => x.NormalizedWeight > 1));
        }

        /// <summary>
        /// Testuje vyhodnocení se stejnou vahou měřených kritérií v pořadí podle vah
        /// </summary>
        [TestMethod]
        public void GetOptimalVariantsByMethod_SameWeightMeasuringCriterion_HasSameNormalizedWeight()
        {
            DecisionController controller = new DecisionController();
            // Both criteria get weight 5 but different values (100 and 50), so equal normalized
            // weights show they follow the weights and not the variant's values.
            QuantitativeCriterion criterion1 = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 5)
            {
                IsMeasuring = true
            };
            QuantitativeCriterion criterion2 = new QuantitativeCriterion("Criterion2", EnumCriterionGoal.Max, 5)
            {
                IsMeasuring = true
            };
            Variant variant = new Variant("Variant1");

            variant.AddCriterionValue(criterion1, 100d);
            variant.AddCriterionValue(criterion2, 50d);

            controller.AddCriterion(criterion1);
            controller.AddCriterion(criterion2);
            controller.Variants.Add(variant);

            var optimalVariants = controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false);

            // Exact double equality is required, with no tolerance, and indexes 0 and 1 assume
            // both measuring criteria appear in the result.
            Assert.IsTrue(optimalVariants.criterion[0].NormalizedWeight == optimalVariants.criterion[1].NormalizedWeight);
        }

        /// <summary>
        /// Testuje vrácení variant a kritérií, když žádné vyhodnocení neuspělo
        /// </summary>
        [TestMethod]
        public void GetResultOfLastSuccessfulEvaluatedMethod_NoLastSuccessfulEvaluation_ReturnsEmptyLists()
        {
            DecisionController controller = new DecisionController();

            // Before any evaluation both lists must exist and be empty, since Count is read
            // directly. The out flag is not checked.
            var optimalVariants = controller.GetResultOfLastSuccessfulEvaluatedMethod(out bool wasAutoComputeWeight);

            Assert.AreEqual(0, optimalVariants.criterion.Count);
            Assert.AreEqual(0, optimalVariants.variants.Count);
        }

        /// <summary>
        /// Testuje vrácení variant a kritérií po neúspěšném vyhodnocení
        /// </summary>
        [TestMethod]
        public void GetResultOfLastSuccessfulEvaluatedMethod_FailedEvaluation_ReturnsEmptyLists()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 0);
            Variant variant = new Variant("Variant1");

            variant.AddCriterionValue(criterion, 100d);

            controller.AddCriterion(criterion);
            controller.Variants.Add(variant);

            // The weight-0 criterion makes the evaluation throw. The when filter keeps
            // Assert.Fail's AssertFailedException out of the empty catch, so the test fails if the
            // call unexpectedly succeeds, while any other exception is swallowed.
            try
            {
                controller.GetSortedOptimalVariantsByMethod(EnumMethod.Topsis, false);
                Assert.Fail();
            }
            catch (Exception e) when (e is not AssertFailedException) { }

            // A failed evaluation must leave no partial result: the lists stay empty, just as
            // before any evaluation.
            var optimalVariants = controller.GetResultOfLastSuccessfulEvaluatedMethod(out bool wasAutoComputeWeight);

            Assert.AreEqual(0, optimalVariants.criterion.Count);
            Assert.AreEqual(0, optimalVariants.variants.Count);
        }

        /// <summary>
        /// Testuje vrácení variant a kritérií po úspěšném vyhodnocení
        /// </summary>
        [TestMethod]
        public void GetResultOfLastSuccessfulEvaluatedMethod_SuccessfulEvaluation_ReturnsNotEmptyLists()
        {
            DecisionController controller = new DecisionController();
            QuantitativeCriterion criterion = new QuantitativeCriterion("Criterion1", EnumCriterionGoal.Max, 5)
            {
                IsMeasuring = true
            };
            Variant variant = new Variant("Variant1");

            variant.AddCriterionValue(criterion, 100d);

            controller.AddCriterion(criterion);
            controller.Variants.Add(variant);

            // WSA is used here instead of Topsis. One measuring criterion with weight 5 and one
            // variant valued 100 form a valid setup, and the return value is ignored because the
            // stored result is read next.
            controller.GetSortedOptimalVariantsByMethod(EnumMethod.WSA, false);

            var optimalVariants = controller.GetResultOfLastSuccessfulEvaluatedMethod(out bool wasAutoComputeWeight);

            // One criterion and one variant come back, matching the evaluated input, so the
            // controller keeps the last successful result for later retrieval.
            Assert.AreEqual(1, optimalVariants.criterion.Count);
            Assert.AreEqual(1, optimalVariants.variants.Count);
        }
    }
}
