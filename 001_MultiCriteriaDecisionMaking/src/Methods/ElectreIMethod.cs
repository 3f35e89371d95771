/*
 * Scores variants by an outranking count and sorts them best first. Criteria are sorted by weight,
 * and each criterion's raw values are rescaled into a variant-by-criterion matrix. Each ordered
 * pair of variants gets the summed weight of the criteria on which the first is not lower. Pairs
 * at or above the mean of those sums count as outranking. A variant's EvaluatedWeight is the
 * number of variants it outranks without being outranked back. NormalizeWeight is overwritten on
 * every CriterionValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods
{
    /// <summary>
    /// https://link.springer.com/chapter/10.1108/S1569-375920180000099003
    /// http://integral.amu.edu.pl/dlibra/docmetadata?showContent=true&id=51719
    /// </summary>
    internal static class ElectreIMethod
    {
        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants.Count == 0 || criteria.Count == 0)
            {
                throw new ArgumentException(MethodHelper.NO_CRITERIA_NO_VARIANTS, $"params: {nameof(variants)}, {nameof(criteria)}");
            }

            // Sorts the caller's list in place by ascending Weight, so column index k in every
            // array below matches criteria[k]. Throws when two weights lie within
            // DOUBLE_DIFFERENCE_LIMIT.
            MethodHelper.SortCriteriaByOrderWithoutDuplicity(criteria);

            var normalizationModel = new double[variants.Count][];
            for (var i = 0; i < variants.Count; i++)
            {
                normalizationModel[i] = new double[criteria.Count];
            }

            // For Max criteria these hold the column minimum and maximum. For Min criteria the
            // roles swap, so smallestValue holds the worst value and highestValue the best for
            // either goal.
            var smallestValue = new double[criteria.Count];
            var highestValue = new double[criteria.Count];
            for (int i = 0; i < criteria.Count; i++)
            {
                var isMaxType = criteria[i].Type == EnumCriterionGoal.Max;
                for (int j = 0; j < variants.Count; j++)
                {
                    var val = variants[j][criteria[i].Name].Value;
                    if (!val.HasValue)
                    {
                        throw new ArgumentException(MethodHelper.NO_CRITERIA_FOR_VARIANT);
                    }

                    normalizationModel[j][i] = val.Value;
                    if (j == 0)
                    {
                        smallestValue[i] = highestValue[i] = val.Value;
                    }

                    if (isMaxType)
                    {
                        smallestValue[i] = Math.Min(smallestValue[i], val.Value);
                        highestValue[i] = Math.Max(highestValue[i], val.Value);
                    }
                    else
                    {
                        smallestValue[i] = Math.Max(smallestValue[i], val.Value);
                        highestValue[i] = Math.Min(highestValue[i], val.Value);
                    }
                }
            }

            var numberRange = new double[criteria.Count];
            for (int i = 0; i < criteria.Count; i++)
            {
                // The span of the values plus one. For example, a Max column with values 2 and 5
                // gives 5 - 2 + 1 = 4.
                numberRange[i] = highestValue[i] - smallestValue[i] + 1;
            }

            for (int i = 0; i < criteria.Count; i++)
            {
                var criteriaIsMax = criteria[i].Type == EnumCriterionGoal.Max;
                for (var j = 0; j < variants.Count; j++)
                {
                    // For both goals the exponent is the absolute column minimum (smallestValue
                    // for Max, highestValue for Min). Continuing the example with range 4, value 2
                    // becomes 0.5^2 = 0.25 and value 5 becomes 1.25^2 = 1.5625.
                    var normalizeValue = Math.Pow((normalizationModel[j][i] / numberRange[i]), Math.Abs(criteriaIsMax ? smallestValue[i] : highestValue[i]));
                    normalizationModel[j][i] = normalizeValue;
                    variants[j][criteria[i].Name].NormalizeWeight = normalizeValue;
                }
            }

            var criteriaWeight = new double[criteria.Count];
            for (int i = 0; i < criteria.Count; i++)
            {
                criteriaWeight[i] = criteria[i].Weight;
            }

            var criteriaProof = new HashSet<int>[variants.Count, variants.Count];
            var criteriaReject = new HashSet<int>[variants.Count, variants.Count];
            for (int i = 0; i < variants.Count; i++)
            {
                for (var j = 0; j < variants.Count; j++)
                {
                    criteriaProof[i, j] = new HashSet<int>();
                    criteriaReject[i, j] = new HashSet<int>();
                    for (int k = 0; k < criteria.Count; k++)
                    {
                        var val1 = normalizationModel[i][k];
                        var val2 = normalizationModel[j][k];
                        // Ties count as proof, so for i == j every criterion lands in
                        // criteriaProof.
                        if (val1 >= val2)
                        {
                            criteriaProof[i, j].Add(k);
                        }
                        else
                        {
                            criteriaReject[i, j].Add(k);
                        }
                    }
                }
            }

            var matrixC = new double[variants.Count, variants.Count];
            for (int i = 0; i < variants.Count; i++)
            {
                for (int j = 0; j < variants.Count; j++)
                {
                    var weightCriteriaProof = 0.0;
                    foreach (var l in criteriaProof[i, j])
                    {
                        weightCriteriaProof += criteriaWeight[l];
                    }

                    // The diagonal holds the total weight of all criteria.
                    matrixC[i, j] = weightCriteriaProof;
                }
            }

            // The threshold is the mean of all n×n entries, diagonal included. Example: weights
            // 0.2 and 0.8, with A higher on the 0.8 criterion and B higher on the 0.2 one. Then C
            // = [1, 0.8; 0.2, 1], the mean is 0.75, and only D[A,B] becomes 1.
            var averageTreshold = matrixC.Cast<double>().Average();
            var matrixD = new double[variants.Count, variants.Count];

            for (int i = 0; i < variants.Count; i++)
            {
                for (var j = 0; j < variants.Count; j++)
                {
                    matrixD[i, j] = matrixC[i, j] >= averageTreshold ? 1d : 0d;
                }
            }

            for (var i = 0; i < variants.Count; i++)
            {
                var beingDominatedVariantIndexes = new HashSet<int>();
                for (int j = 0; j < variants.Count; j++)
                {
                    if (matrixD[i, j] == 1)
                    {
                        beingDominatedVariantIndexes.Add(j);
                    }
                }

                // Mutual outranking is dropped. With non-negative weights the diagonal entry is
                // the largest in the matrix, so i itself is removed as well. In the example A
                // scores 1 and B scores 0.
                beingDominatedVariantIndexes.RemoveWhere(p => matrixD[p, i] == 1);
                variants[i].EvaluatedWeight = beingDominatedVariantIndexes.Count;
            }

            // Sorts by descending count. List.Sort is unstable, so variants with equal counts may
            // come out in any order.
            variants.Sort((x, y) => y.EvaluatedWeight!.Value.CompareTo(x.EvaluatedWeight!.Value));
        }
    }

}
