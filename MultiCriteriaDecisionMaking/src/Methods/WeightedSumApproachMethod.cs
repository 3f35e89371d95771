/*
 * Ranks variants by a weighted sum. EvaluateAndSortVariants stores the inputs in static fields and
 * a matrix, then runs FillCriteriaMatrix, NormalizeCriteriaMatrix and EvaluateWeightOfVariants in
 * that order. Raw values and each column's best and worst are collected first. MethodHelper then
 * rescales the values between best and worst, and the rescaled values are weighted and summed into
 * EvaluatedWeight.
 */
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods
{
    internal static class WeightedSumApproachMethod
    {
        private static List<Variant>? variantsToEvaluate;
        private static List<Criterion>? criteriaToEvaluate;

        /// <summary>
        /// The matrix is (variants + 2) x criteria. Row n holds each column's best and row n+1 its
        /// worst, the reverse of the order TopsisMethod uses.
        /// </summary>
        private static double?[,]? criteriaMatrix;

        private static int numberOfVariants => variantsToEvaluate?.Count ?? 0;

        private static int numberOfCriteria => criteriaToEvaluate?.Count ?? 0;

        private static void FillCriteriaMatrix()
        {
            var bestIndex = numberOfVariants;
            var worstIndex = numberOfVariants + 1;

            for (int i = 0; i < numberOfVariants; i++)
            {
                Variant variant = variantsToEvaluate[i];

                for (int j = 0; j < numberOfCriteria; j++)
                {
                    Criterion criterion = criteriaToEvaluate[j];
                    if (variant.TryGetCriterionValue(criterion.Name, out CriterionValue? criterionValue))
                        criteriaMatrix[i, j] = criterionValue.Value.GetValueOrDefault();
                    else
                        throw new Exception("Pro variantu se nepovedlo najít kritérium. Metoda WSA je zastavena.");

                    // Best and worst are gathered from raw values, by reference, while rows are
                    // filled, so normalisation can only start after every variant has been read.
                    MethodHelper.SaveWorstAndBestValueOfCriterion(ref criteriaMatrix[worstIndex, j], ref criteriaMatrix[bestIndex, j],
                        criteriaMatrix[i, j], criterion.Type);
                }
            }
        }

        private static void NormalizeCriteriaMatrix()
        {
            var bestIndex = numberOfVariants;
            var worstIndex = numberOfVariants + 1;

            for (int i = 0; i < numberOfVariants; i++)
            {
                for (int j = 0; j < numberOfCriteria; j++)
                {
                    // Each cell is rescaled against its column's worst and best from the fill
                    // step, and the raw value is overwritten.
                    criteriaMatrix[i, j] = MethodHelper.SetNormalizeValue(
                        value: criteriaMatrix[i, j].Value,
                        worstValue: criteriaMatrix[worstIndex, j].Value,
                        bestValue: criteriaMatrix[bestIndex, j].Value
                    );

                    // Nastaví normalizovanou hodnotu i pro kritérium
                    Criterion criterion = criteriaToEvaluate[j];
                    variantsToEvaluate[i].TryGetCriterionValue(criterion.Name, out CriterionValue? wrapper);
                    // The same number is copied to the variant's CriterionValue. The lookup
                    // already succeeded in the fill step, so the wrapper is not null here.
                    wrapper!.NormalizeWeight = criteriaMatrix[i, j];
                }
            }
        }

        private static void EvaluateWeightOfVariants()
        {
            for (int i = 0; i < numberOfVariants; i++)
            {
                Variant variant = variantsToEvaluate[i];
                // The score is reset to zero because adding to a null sum stays null, and
                // otherwise a previous run's score would carry over.
                variant.EvaluatedWeight = 0.0;

                for (int j = 0; j < numberOfCriteria; j++)
                {
                    Criterion criterion = criteriaToEvaluate[j];

                    // Example: normalised values 0.5 and 1.0 with weights 0.4 and 0.6 give 0.2 +
                    // 0.6 = 0.8.
                    variant.EvaluatedWeight += criteriaMatrix[i, j] * criterion.NormalizedWeight;
                }
            }

            // Sorting happens here, not in the public method. The caller's list is reordered in
            // place, highest score first.
            variantsToEvaluate.Sort((x, y) => y.EvaluatedWeight.Value.CompareTo(x.EvaluatedWeight.Value));
        }

        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants is null || variants.Count == 0 || criteria is null || criteria.Count == 0)
                throw new Exception("Nebyly předány varianty nebo kritéria. SAW metoda je zastavena.");

            variantsToEvaluate = variants;
            criteriaToEvaluate = criteria;
            criteriaMatrix = new double?[variantsToEvaluate.Count + 2, criteriaToEvaluate.Count];

            FillCriteriaMatrix();
            NormalizeCriteriaMatrix();
            EvaluateWeightOfVariants();

            Clean();
        }


        private static void Clean()
        {
            variantsToEvaluate = null;
            criteriaToEvaluate = null;
            criteriaMatrix = null;
        }
    }
}
