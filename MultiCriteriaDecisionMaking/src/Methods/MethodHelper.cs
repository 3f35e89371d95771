using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Criteria;

namespace MultiCriteriaDecisionMaking.Methods;

internal static class MethodHelper
{
    public const string TWO_CRITERIA_HAS_SAME_WEIGHT = "Dvě kriteria mají stejnou váhu. Opravte prosím váhy kritérií.";
    public const string NO_CRITERIA_NO_VARIANTS = "Nebyly předány varianty nebo kritéria.";
    public const string NO_CRITERIA_FOR_VARIANT = "Pro variantu se nepovedlo najít kritérium.";

    public const double DOUBLE_DIFFERENCE_LIMIT = 0.0001;

    /// <summary>
    /// It sorts the criteria by order.
    /// </summary>
    /// <param name="criteria">criteria which are going to be sorted</param>
    public static void SortCriteriaByOrder(List<Criterion> criteria)
    {
        TrySortCriteriaByOrderWithoutDuplicity(criteria);
    }

    /// <summary>
    /// It sorts the criteria by order without contains weights duplicity. 
    /// </summary>
    /// <param name="criteria">criteria which are going to be sorted</param>
    /// <exception cref="ArgumentException">validation if criteria don't have same weight</exception>
    public static void SortCriteriaByOrderWithoutDuplicity(List<Criterion> criteria)
    {
        if (TrySortCriteriaByOrderWithoutDuplicity(criteria))
            throw new ArgumentException(TWO_CRITERIA_HAS_SAME_WEIGHT);
    }

    /// <summary>
    /// It sorts criteria by weight and checks duplicity of weight.
    /// </summary>
    /// <param name="criteria"></param>
    /// <returns>true if two or more criterion have same weight</returns>
    private static bool TrySortCriteriaByOrderWithoutDuplicity(List<Criterion> criteria)
    {
        bool weightIsPresentTwice = false;

        criteria.Sort((x, y) =>
        {
            int sort = y.Weight.CompareTo(x.Weight);

            if (sort == 0)
                weightIsPresentTwice = true;

            return sort;
        });

        return weightIsPresentTwice;
    }

    /// <summary>
    /// It performs a Action element<T> on all elements of array
    /// </summary>
    /// <typeparam name="T">array type</typeparam>
    /// <param name="target">array of type T</param>
    /// <param name="action">Action to perfom for element</param>
    public static void ForEach<T>(this T[,] target, Action<T> action)
    {
        int rowsUpperBound = target.GetUpperBound(0);
        int columsUpperBound = target.GetUpperBound(1);

        for (int rowIndex = target.GetLowerBound(0); rowIndex <= rowsUpperBound; rowIndex++)
        {
            for (int colIndex = target.GetLowerBound(1); colIndex <= columsUpperBound; colIndex++)
            {
                action(target[rowIndex, colIndex]);
            }
        }
    }

    /// <summary>
    /// Gets min and max value and saves them. Value depends on criterion goal (min/max)
    /// </summary>
    /// <param name="worstWeight">worst value of criterion</param>
    /// <param name="bestWeight">best value of criterion</param>
    /// <param name="weight">current value of criterion</param>
    /// <param name="criterionType">goal of criteriona (min/max)</param>
    public static void SaveWorstAndBestValueOfCriterion(ref double? worstWeight, ref double? bestWeight, double? weight, EnumCriterionGoal criterionType)
    {
        bool isMaximalizing = criterionType == EnumCriterionGoal.Max;
        
        if (worstWeight is null || (isMaximalizing && worstWeight > weight) || (!isMaximalizing && worstWeight < weight))
            worstWeight = weight;

        if (bestWeight is null || (isMaximalizing && bestWeight < weight) || (!isMaximalizing && bestWeight > weight))
            bestWeight = weight;
    }

    /// <summary>
    /// Normilizes value to normalized weight
    /// </summary>
    /// <param name="value">value which will be normalized</param>
    /// <param name="worstValue">worst value of criterion</param>
    /// <param name="bestValue">better value of criterion</param>
    /// <returns></returns>
    public static double SetNormalizeValue(double value, double worstValue, double bestValue)
    {
        EnumCriterionGoal criterionGoal = bestValue > worstValue ? EnumCriterionGoal.Max : EnumCriterionGoal.Min;

        if (Math.Abs(bestValue - worstValue) < DOUBLE_DIFFERENCE_LIMIT)
            return 1;

        return criterionGoal == EnumCriterionGoal.Max
            ? (value - worstValue) / (bestValue - worstValue)
            : (worstValue - value) / (worstValue - bestValue); 
    }
}
