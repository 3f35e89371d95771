/*
 * Ranks variants by TOPSIS, closeness to the worst and best points. EvaluateAndSortVariants stores
 * the inputs in static fields and allocates one matrix. It then runs FillCriteriaMatrix,
 * NormalizeCriteriaMatrix and EvaluateWeightOfVariants in that order, and each step reads rows and
 * columns the previous one wrote. Each variant ends with a closeness score in EvaluatedWeight. The
 * caller's list is sorted by that score, and the fields are reset.
 */
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods
{
    internal static class TopsisMethod
    {
        private static List<Variant>? variantsToEvaluate;
        private static List<Criterion>? criteriaToEvaluate;

        /// <summary>
        /// With n variants and m criteria the matrix is (n + 3) x (m + 2). Row n holds each
        /// column's sum of squares and later its square root. Rows n+1 and n+2 are the cells handed
        /// to MethodHelper as worst and best. Columns m and m+1 hold each variant's distance to
        /// worst and to best.
        /// </summary>
        private static double?[,]? criteriaMatrix;

        private static int numberOfVariants => variantsToEvaluate?.Count ?? 0;

        private static int numberOfCriteria => criteriaToEvaluate?.Count ?? 0;

        private static void EvaluateWeightOfVariants()
        {
            var worstIndex = numberOfVariants + 1;
            var bestIndex = numberOfVariants + 2;

            for (int i = 0; i < numberOfVariants; i++)
            {
                for (int j = 0; j < numberOfCriteria; j++)
                {
                    var worst = criteriaMatrix[worstIndex, j].Value;
                    var best = criteriaMatrix[bestIndex, j].Value;

                    // The distance cells start null, and adding to a null double? stays null, so
                    // they are zeroed before the first criterion is summed.
                    if (j == 0)
                    {
                        criteriaMatrix[i, numberOfCriteria] = 0.0;
                        criteriaMatrix[i, numberOfCriteria + 1] = 0.0;
                    }

                    // Squared differences from the worst and best points build up here, and the
                    // square roots after the loop turn them into Euclidean distances.
                    criteriaMatrix[i, numberOfCriteria] += Math.Pow(criteriaMatrix[i, j].Value - worst, 2);
                    criteriaMatrix[i, numberOfCriteria + 1] += Math.Pow(criteriaMatrix[i, j].Value - best, 2);
                }

                criteriaMatrix[i, numberOfCriteria] = Math.Sqrt(criteriaMatrix[i, numberOfCriteria].Value);
                criteriaMatrix[i, numberOfCriteria + 1] = Math.Sqrt(criteriaMatrix[i, numberOfCriteria + 1].Value);

                var variant = variantsToEvaluate[i];
                // The score is the distance to worst over the sum of both distances. With 3 to
                // worst and 1 to best, the score is 3 / 4 = 0.75, so a variant nearer the best
                // point scores higher.
                var sumOfDistances = criteriaMatrix[i, numberOfCriteria + 1] + criteriaMatrix[i, numberOfCriteria];
                // Obě vzdálenosti jsou nulové, jen když mají všechny varianty stejné hodnoty; pak jsou všechny nejlepší.
                variant.EvaluatedWeight = sumOfDistances == 0 ? 1 : criteriaMatrix[i, numberOfCriteria] / sumOfDistances;
            }
        }

        private static void NormalizeCriteriaMatrix()
        {
            var squaresIndex = numberOfVariants;
            var worstIndex = numberOfVariants + 1;
            var bestIndex = numberOfVariants + 2;

            for (int i = 0; i < numberOfVariants; i++)
            {
                var xij = 0.0;
                for (int j = 0; j < numberOfCriteria; j++)
                {
                    var criterion = criteriaToEvaluate[j];
                    // Each column's norm is taken once, on the first variant, before any division
                    // uses it. FillCriteriaMatrix must already have summed every square.
                    if (i == 0)
                        criteriaMatrix[squaresIndex, j] = Math.Sqrt(criteriaMatrix[squaresIndex, j].Value);


                    // Vector normalisation: a value of 3 in a column holding 3 and 4 gives 3 /
                    // sqrt(9 + 16) = 0.6.
                    xij = (criteriaMatrix[i, j] / criteriaMatrix[squaresIndex, j]).Value;
                    criteriaMatrix[i, j] = xij * criterion.NormalizedWeight;

                    bool isMaxType = criterion.Type == Enums.EnumCriterionGoal.Max;
                    variantsToEvaluate[i].TryGetCriterionValue(criterion.Name, out CriterionValue? value);
                    // The lookup result is not checked because FillCriteriaMatrix already threw
                    // for any missing criterion. For minimised criteria the stored score is
                    // flipped, so 0.6 becomes 0.4, while the matrix keeps the unflipped weighted
                    // value.
                    value.NormalizeWeight = isMaxType ? xij : 1 - xij;

                    // The worst and best cells start null and are passed by reference, so
                    // MethodHelper can update them from each weighted value and the criterion's
                    // goal.
                    MethodHelper.SaveWorstAndBestValueOfCriterion(ref criteriaMatrix[worstIndex, j], ref criteriaMatrix[bestIndex, j],
                        criteriaMatrix[i, j], criterion.Type);
                }

            }
        }

        private static void FillCriteriaMatrix()
        {
            for (int i = 0; i < numberOfVariants; i++)
            {
                Variant variant = variantsToEvaluate[i];

                for (int j = 0; j < numberOfCriteria; j++)
                {
                    if (variant.TryGetCriterionValue(criteriaToEvaluate[j].Name, out CriterionValue? criterionValue))
                        criteriaMatrix[i, j] = criterionValue.Value.GetValueOrDefault();
                    else
                        throw new Exception("Pro variantu se nepovedlo najít kritérium. Metoda TOPSIS je zastavena.");

                    // Row n is zeroed on the first variant because adding to a null double? would
                    // leave the sum null.
                    if (i == 0)
                        criteriaMatrix[numberOfVariants, j] = 0.0;

                    criteriaMatrix[numberOfVariants, j] += Math.Pow(criteriaMatrix[i, j].Value, 2);
                }
            }
        }

        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants is null || variants.Count == 0 || criteria is null || criteria.Count == 0)
                throw new Exception("Nebyly předány varianty nebo kritéria. Metoda TOPSIS je zastavena.");

            TopsisMethod.variantsToEvaluate = variants;
            TopsisMethod.criteriaToEvaluate = criteria;
            // A new matrix is made on each call, so no cell carries over from an earlier
            // evaluation.
            TopsisMethod.criteriaMatrix = new double?[TopsisMethod.variantsToEvaluate.Count + 3, TopsisMethod.criteriaToEvaluate.Count + 2];

            FillCriteriaMatrix();
            NormalizeCriteriaMatrix();
            EvaluateWeightOfVariants();

            // This sorts the caller's own list in place, highest closeness first.
            TopsisMethod.variantsToEvaluate.Sort((x, y) => y.EvaluatedWeight.Value.CompareTo(x.EvaluatedWeight.Value));
            Clean();
        }

        /// <summary>
        /// The references are dropped so the static fields do not keep the last inputs after the
        /// call.
        /// </summary>
        private static void Clean()
        {
            variantsToEvaluate = null;
            criteriaToEvaluate = null;
            criteriaMatrix = null;
        }
    }
}
