/*
 * Ranks variants by how close they lie to an ideal point. Each criterion column is divided by its
 * Euclidean norm to give NormalizeWeight, then multiplied by the criterion's Weight. The best and
 * worst weighted values per criterion form the ideal and anti-ideal points. EvaluatedWeight is the
 * distance to the anti-ideal divided by the sum of both distances, clamped to [0, 1] and rounded
 * to four decimals. The list is then sorted in descending order.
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
    /// https://www.researchgate.net/publication/360393867_Expected_Store_Location_Selection_by_an_Integrated_Method_Fuzzy_AHP_TOPSIS_case_study_in_Medan_city
    /// </summary>
    internal static class TopsisMethod
    {
        public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
        {
            if (variants.Count == 0 || criteria.Count == 0)
            {
                throw new ArgumentException(MethodHelper.NO_CRITERIA_NO_VARIANTS, $"params: {nameof(variants)}, {nameof(criteria)}");
            }

            // Normalize the decision matrix where they transform elements of the decision matrix into comparable dimensions using norm vector
            var squaredValue = new double[criteria.Count];
            for (int i = 0; i < criteria.Count; i++)
            {
                squaredValue[i] = 0.0;
                for (int j = 0; j < variants.Count; j++)
                {
                    var val = variants[j][criteria[i].Name].Value;
                    if (!val.HasValue)
                    {
                        throw new ArgumentException(MethodHelper.NO_CRITERIA_FOR_VARIANT);
                    }

                    squaredValue[i] += Math.Pow(val.Value, 2);
                }
            }

            for (int i = 0; i < criteria.Count; i++)
            {
                // This is the column norm. For example, values 3 and 4 give sqrt(9 + 16) = 5, so
                // they normalise to 0.6 and 0.8.
                squaredValue[i] = Math.Sqrt(squaredValue[i]);
                for (int j = 0; j < variants.Count; j++)
                {
                    var rawValue = variants[j][criteria[i].Name];
                    rawValue.NormalizeWeight = rawValue.Value!.Value / squaredValue[i];
                }
            }

            // Determine the ideal solution and negative ideal solution
            var idealMaxSolution = new double[criteria.Count];
            var idealMinSolution = new double[criteria.Count];
            for (int i = 0; i < criteria.Count; i++)
            {
                // Null seeds let the helper start from the first weighted value. idealMaxSolution
                // then receives the best value for the goal (the minimum for Min criteria), and
                // idealMinSolution the worst.
                double? bestValue = null;
                double? worstValue = null;

                for (int j = 0; j < variants.Count; j++)
                {
                    var criterionValue = variants[j][criteria[i].Name];
                    var criterionValueWithWeight = criterionValue.NormalizeWeight!.Value * criteria[i].Weight;

                    MethodHelper.SaveWorstAndBestValueOfCriterion(ref worstValue, ref bestValue, criterionValueWithWeight, criteria[i].Type);
                }

                idealMinSolution[i] = worstValue.Value;
                idealMaxSolution[i] = bestValue.Value;
            }

            for (int i = 0; i < variants.Count; i++)
            {
                double sumIdeal = 0;
                double sumIdealNegative = 0;
                for (int j = 0; j < criteria.Count; j++)
                {
                    var value = variants[i][criteria[j].Name].NormalizeWeight!.Value * criteria[j].Weight;
                    sumIdeal += Math.Pow(value - idealMaxSolution[j], 2);
                    sumIdealNegative += Math.Pow(value - idealMinSolution[j], 2);
                }

                // The score is 0 at the anti-ideal and 1 at the ideal. Example: distances of 0.1
                // to the ideal and 0.3 to the anti-ideal give 0.3 / 0.4 = 0.75. Rounding to four
                // decimals makes close scores tie in the sort.
                variants[i].EvaluatedWeight = Math.Round(
                    Math.Min(
                        Math.Max(
                            Math.Sqrt(sumIdealNegative) / sumIdleAugmentSize(Math.Sqrt(sumIdealNegative), Math.Sqrt(sumIdeal))
                            , 0d)
                    , 1d), 4);

                 double sumIdleAugmentSize(double a, double b)
                 {
                     double ret = a+b;
                     // Both distances are zero only if every criterion's weighted values are equal
                     // across all variants. In that case the division is stopped with an
                     // exception.
                     if (ret == 0)
                     {
                         throw new Exception("Nema bejt 0!");
                     }

                     return ret;


                }
            }

            variants.Sort((x, y) => y.EvaluatedWeight!.Value.CompareTo(x.EvaluatedWeight!.Value));
        }
    }
}
