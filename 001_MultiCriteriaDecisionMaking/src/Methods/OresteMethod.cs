/*
 * Ranks variants by pairwise counts alone, without criterion weights. A first pass builds matrixD,
 * where entry (i, j) is the share of criteria on which i beats j among those where i beats or ties
 * j. A second pass scores each variant by how many entries in its row are above 0.5 compared with
 * those near 0.5. It stores that share as EvaluatedWeight and sorts in descending order.
 */
using System;
using System.Collections.Generic;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods
{
    /// <summary>
    /// Relative score
    /// https://smart-nd.nic.in/model/b3b81feb1ee8aeafd84f97e63c16a3dd
    /// </summary>
    internal static class OresteMethod
    {
        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants.Count == 0 || criteria.Count == 0)
            {
                throw new ArgumentException(MethodHelper.NO_CRITERIA_NO_VARIANTS, $"params: {nameof(variants)}, {nameof(criteria)}");
            }

            // https://www.croris.hr/crosbi/publikacija/prilog-sazetak-casopis/522276
            var matrixD = new double[variants.Count, variants.Count];
            for (int i = 0; i < variants.Count; i++)
            {
                for (int j = 0; j < variants.Count; j++)
                {
                    {
                        int numberOfBetterValues = 0;
                        int numberOfIndefferentValues = 0;
                        criteria.ForEach(result =>
                        {
                            var val1 = variants[i][result.Name].Value;
                            var val2 = variants[j][result.Name].Value;
                            if (!val1.HasValue || !val2.HasValue)
                            {
                                throw new ArgumentException(MethodHelper.NO_CRITERIA_FOR_VARIANT);
                            }

                            // Values within DOUBLE_DIFFERENCE_LIMIT count as a tie whatever the
                            // goal. Criteria on which i is worse add to neither counter.
                            if (Math.Abs(val1.Value - val2.Value) < MethodHelper.DOUBLE_DIFFERENCE_LIMIT)
                            {
                                numberOfIndefferentValues++;
                            }
                            else if (result.Type == EnumCriterionGoal.Max)
                            {
                                numberOfBetterValues += val1.Value > val2.Value ? 1 : 0;
                            }
                            else if (result.Type == EnumCriterionGoal.Min)
                            {
                                numberOfBetterValues += val1.Value < val2.Value ? 1 : 0;
                            }
                        });

                        // Losses are left out of the denominator. Example: one win, one tie and
                        // one loss give 1 / 2 = 0.5. On the diagonal every criterion ties, so d is
                        // 0. If i loses on every criterion, both counts are 0 and the result is
                        // NaN.
                        var d = (double)numberOfBetterValues / (numberOfBetterValues + numberOfIndefferentValues);
                        matrixD[i, j] = d;
                    }
                }
            }

            var orderVariants = new List<Variant>(variants);
            orderVariants.Sort((x, y) => x[criteria[0].Name].Value!.Value.CompareTo(y[criteria[0].Name].Value!.Value));
            var w = new double[variants.Count];
            for (int i = 0; i < variants.Count; i++)
            {
                int numberOfBetterValues = 0;
                int numberOfIndefferentValues = 0;
                for (int j = 0; j < variants.Count; j++)
                {
                    var d = matrixD[i, j];
                    if (Math.Abs(d - 0.5) < MethodHelper.DOUBLE_DIFFERENCE_LIMIT)
                    {
                        numberOfIndefferentValues++;
                    }
                    else
                    {
                        numberOfBetterValues += d > 0.5 ? 1 : 0;
                    }
                }

                // Entries near 0.5 count as ties and larger ones as wins. The diagonal's 0 and any
                // NaN count as neither. Example: a row with two wins, one tie and a 0 on the
                // diagonal gives 2 / 3.
                w[i] = (double)numberOfBetterValues / (numberOfBetterValues + numberOfIndefferentValues);
            }

            for (int i = 0; i < variants.Count; i++)
            {
                variants[i].EvaluatedWeight = w[i];
            }

            variants.Sort((x, y) => y.EvaluatedWeight!.Value.CompareTo(x.EvaluatedWeight!.Value));
        }
    }
}
