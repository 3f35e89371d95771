/*
 * Shared helpers for the scoring methods: error texts and the 0.0001 tolerance used wherever two
 * doubles are treated as equal. They also provide weight-ordered sorting of criteria, plus the
 * worst/best tracking and linear rescaling that the WSA, lexicographic and TOPSIS code build on.
 */
using System;
using System.Collections.Generic;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods
{
    internal static class MethodHelper
    {
        public const string TWO_CRITERIA_HAS_SAME_WEIGHT = "Dvě kriteria mají stejnou váhu. Opravte prosím váhy kritérií.";
        public const string NO_CRITERIA_NO_VARIANTS = "Nebyly předány varianty nebo kritéria.";
        public const string NO_CRITERIA_FOR_VARIANT = "Pro variantu se nepovedlo najít kritérium.";
        public const double DOUBLE_DIFFERENCE_LIMIT = 0.0001;

        public static void SortCriteriaByOrder(List<Criterion> criteria)
        {
            criteria.Sort((x, y) => x.Weight.CompareTo(y.Weight));

        }

        public static void SortCriteriaByOrderWithoutDuplicity(List<Criterion> criteria)
        {
            var weightIsPresentTwice = false;
            criteria.Sort((x, y) =>
            {
                // The flag is set inside the comparer, so it reflects only the pairs the sort
                // actually compared. The list is already sorted when the exception is thrown.
                weightIsPresentTwice = Math.Abs(x.Weight - y.Weight) < DOUBLE_DIFFERENCE_LIMIT ? true : weightIsPresentTwice;
                return x.Weight.CompareTo(y.Weight);
            });
            if (weightIsPresentTwice)
            {
                throw new ArgumentException(TWO_CRITERIA_HAS_SAME_WEIGHT);
            }
        }

        /// <summary>
        /// Visits a two-dimensional array row by row, left to right.
        /// </summary>
        public static void ForEach<T>(this T[,] target, Action<T> action)
        {
            for (int rowIndex = 0; rowIndex < target.GetLength(0); rowIndex++)
            {
                for (int colIndex = 0; colIndex < target.GetLength(1); colIndex++)
                {
                    action(target[rowIndex, colIndex]);
                }
            }
        }

        /// <summary>
        /// A null bound is seeded by the first value. For Max, best tracks the largest value and
        /// worst the smallest; for Min the roles swap. A null weight compares false, so it never
        /// replaces a bound that is already set.
        /// </summary>
        public static void SaveWorstAndBestValueOfCriterion(ref double? worstWeight, ref double? bestWeight, double? weight, EnumCriterionGoal criterionType)
        {
            if (bestWeight == null || (criterionType == EnumCriterionGoal.Max && weight > bestWeight) || (criterionType == EnumCriterionGoal.Min && weight < bestWeight))
            {
                bestWeight = weight;
            }

            if (worstWeight == null || (criterionType == EnumCriterionGoal.Max && weight < worstWeight) || (criterionType == EnumCriterionGoal.Min && weight > worstWeight))
            {
                worstWeight = weight;
            }

            return;
        }

        public static double SetNormalizeValue(double value, double worstValue, double bestValue)
        {
            // Maps worst to 0 and best to 1 for either goal, because for Min both differences are
            // negative. Example: worst 10, best 2 and value 4 give (4 - 10) / (2 - 10) = 0.75.
            if (worstValue != bestValue)
            {
                return (value - worstValue) / (bestValue - worstValue);
            }

            // This state means that all variants set the same value to this criterion
            return 1;
        }
    }
}
