/*
 * Ranks variants criterion by criterion in ascending weight order. Each later criterion adds only
 * to the scores of variants still tied for the lead. Each pass stores the criterion's rescaled
 * value in NormalizeWeight on every variant and adds Weight times that value to the leaders'
 * EvaluatedWeight. It stops early once a single leader remains before the last criterion. Variants
 * that drop out keep their partial score, and the list is finally sorted by score in descending
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;
using MultiCriteriaDecisionMaking.Utils;

namespace MultiCriteriaDecisionMaking.Methods
{
    internal static class LexicographicMethod
    {
        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants.Count == 0 || criteria.Count == 0)
            {
                throw new ArgumentException(MethodHelper.NO_CRITERIA_NO_VARIANTS, $"params: {nameof(variants)}, {nameof(criteria)}");
            }

            MethodHelper.SortCriteriaByOrderWithoutDuplicity(criteria);

            double bestComputedWeight = -1;
            foreach (var criterion in criteria)
            {
                // Both bounds start at -1 rather than null, so -1 takes part in the comparison as
                // one more value. For a Max criterion with values 2 and 5, worst stays -1 and 2
                // normalises to (2 + 1) / (5 + 1) = 0.5.
                double? worstValue = -1;
                double? bestValue = -1;

                foreach (var variant in variants)
                {
                    if (!variant.TryGetCriterionValue(criterion.Name, out var criterionValue))
                    {
                        throw new ArgumentException(MethodHelper.NO_CRITERIA_FOR_VARIANT);
                    }

                    var rawValue = criterionValue.Value!.Value;
                    MethodHelper.SaveWorstAndBestValueOfCriterion(ref worstValue, ref bestValue, rawValue, criterion.Type);
                }

                variants.ForEach(variant =>
                {
                    var criterionValue = variant.GetCriterionValueOrDefault(criterion.Name);
                    criterionValue!.NormalizeWeight = MethodHelper.SetNormalizeValue(
                        criterionValue.Value!.Value, worstValue.Value, bestValue.Value);
                });

                // On the first criterion every EvaluatedWeight is null, so all variants pass.
                // Later, only variants within DOUBLE_DIFFERENCE_LIMIT of the best running total
                // pass.
                var bestValuesFilteringByCalculation = variants
                    .Where(v => v.EvaluatedWeight == null || Math.Abs(v.EvaluatedWeight!.Value - bestComputedWeight) < MethodHelper.DOUBLE_DIFFERENCE_LIMIT)
                    .ToList();
                if (bestValuesFilteringByCalculation.Count == 1 && criterion != criteria.Last())
                { // This means that there already exist best variant and no computation is needed anymore
                    break;
                }

                // A single leader still receives the last criterion's contribution. Example: with
                // totals 0.3, 0.3 and 0.1 after one criterion, only the two 0.3 variants get the
                // next criterion added.
                if (bestValuesFilteringByCalculation.Count > 1 || criterion == criteria.Last())
                {
                    bestValuesFilteringByCalculation.ForEach(v =>
                        {
                            var normalValue = v[criterion.Name].NormalizeWeight!.Value;
                            v.EvaluatedWeight = v.EvaluatedWeight == null
                                    ? criterion.Weight * normalValue
                                    : v.EvaluatedWeight.Value + criterion.Weight * normalValue;
                            bestComputedWeight = Math.Max(bestComputedWeight, v.EvaluatedWeight ?? -1);
                        });
                    // If filtering variant have one value, it is considered as best, has highest evaluated weight
                    // If there is more values, filtering values with lower evaluated weight than best variant -> this values have lower priority
                }
            }

            variants.Sort((x, y) => y.EvaluatedWeight!.Value.CompareTo(x.EvaluatedWeight!.Value));
        }
    }
}
