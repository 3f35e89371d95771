/*
 * Scores each variant as the weighted sum of its linearly rescaled criterion values and sorts best
 * first. For every criterion it finds the worst and best raw values and maps each value to [0, 1],
 * with worst at 0 and best at 1 (all equal gives 1). The result is stored as NormalizeWeight, and
 * Weight times it is added to EvaluatedWeight.
 */
using System;
using System.Collections.Generic;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods
{
    /// <summary>
    /// Multiple-criteria ranking of small renewable isolated hybrid power systems development strategies:
    /// WSA method
    /// </summary>
    internal static class WeightedSumApproachMethod
    {
        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants.Count == 0 || criteria.Count == 0)
            {
                throw new ArgumentException(MethodHelper.NO_CRITERIA_NO_VARIANTS, $"params: {nameof(variants)}, {nameof(criteria)}");
            }

            foreach (var criterion in criteria)
            {
                double? worstValue = null;
                double? bestValue = null;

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
                    var realValue = MethodHelper.SetNormalizeValue(criterionValue!.Value!.Value, worstValue.Value, bestValue.Value);
                    criterionValue!.NormalizeWeight = realValue;

                    var computedWeight = criterion.Weight * realValue;
                    // Adds onto any existing score, so EvaluatedWeight must be null on entry; the
                    // controller resets it before calling. Example: weights 0.6 and 0.4 with
                    // rescaled values 0.5 and 1 give 0.3 + 0.4 = 0.7.
                    variant.EvaluatedWeight = variant.EvaluatedWeight == null ? computedWeight : variant.EvaluatedWeight.Value + computedWeight;
                });
            }

            variants.Sort((x, y) => y.EvaluatedWeight!.Value.CompareTo(x.EvaluatedWeight!.Value));
        }
    }
}
