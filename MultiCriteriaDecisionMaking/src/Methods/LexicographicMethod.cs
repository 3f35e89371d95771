/*
 * Picks the best variants by taking criteria one at a time in descending weight order. For each
 * criterion, the remaining variants are normalized and sorted, and only those with the top
 * normalized value survive. The loop stops once one variant remains or the criteria run out. The
 * caller's variant list ends with the survivors, and the criteria list ends with only the criteria
 * that were used.
 */
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods;

internal static class LexicographicMethod
{
    private static List<Variant>? variantsToEvaluate;
    private static List<Criterion>? criteriaToEvaluate;

    /// <summary>
    /// Min-max normalizes the criterion's values so the best maps to 1 and the worst to 0, then
    /// sorts in descending order. For a maximizing criterion, values 2, 5 and 8 give 0, 0.5 and 1.
    /// If all values are equal, each gets 1.
    /// </summary>
    private static void NormilizeAndSortVariantsValueByCriterion(Criterion criterion, List<Variant>  variants)
    {
        bool isMaximalizing = criterion.Type == Enums.EnumCriterionGoal.Max;
        // Worst and best start at opposite extremes so the first variant replaces both.
        double worstValue = isMaximalizing ? double.MaxValue : double.MinValue;
        double bestValue = isMaximalizing ? double.MinValue : double.MaxValue;

        foreach (Variant variant in variants)
        {
            variant.TryGetCriterionValue(criterion.Name, out CriterionValue? criterionValue);

            if (isMaximalizing && worstValue > criterionValue!.Value || !isMaximalizing && worstValue < criterionValue!.Value)
                worstValue = (double)criterionValue!.Value!;

            if (isMaximalizing && bestValue < criterionValue!.Value || !isMaximalizing && bestValue > criterionValue!.Value)
                bestValue = (double)criterionValue.Value!;
        }

        variants.ForEach(x =>
        {
            x[criterion.Name].NormalizeWeight = MethodHelper.SetNormalizeValue(x[criterion.Name].Value!.Value, worstValue, bestValue);
        });

        variants.Sort((x, y) => y[criterion.Name].NormalizeWeight!.Value.CompareTo(x[criterion.Name].NormalizeWeight!.Value));
    }

    private static void ChooseTheBestVariants()
    {
        List<Variant>? actualVariants = variantsToEvaluate;
        List<Criterion> evaluatedCriteria = new();
        double bestComputedWeight;

        foreach (Criterion criterion in criteriaToEvaluate!)
        {
            evaluatedCriteria.Add(criterion);

            NormilizeAndSortVariantsValueByCriterion(criterion, actualVariants!);

            bestComputedWeight = actualVariants!.First()[criterion.Name].NormalizeWeight!.Value;

            // Filters by exact equality with the top value. ToList also builds a new list, so
            // clearing variantsToEvaluate below does not empty the survivors.
            actualVariants = actualVariants
                .Where(x => x[criterion.Name].NormalizeWeight!.Value == bestComputedWeight)
                .ToList();

            if (actualVariants.Count() == 1)
                break;
        }

        variantsToEvaluate!.Clear();
        criteriaToEvaluate!.Clear();

        variantsToEvaluate.AddRange(actualVariants!);
        criteriaToEvaluate.AddRange(evaluatedCriteria);
    }

    /// <summary>
    /// Evaluates and sorts variants. If variants are successfully evaluated, variants will be re-assigned
    /// with the evaluated variants. Else variants stays unchanged. 
    /// </summary>
    /// <param name="variants">input variants</param>
    /// <param name="criteria">criteria</param>
    /// <exception cref="Exception">
    /// throws an exception if variants or criteria are not set
    /// </exception >
    /// <exception cref="Exception">
    /// throws an exception if not all variants contains chosen criterion
    /// </exception >
    public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
    {
        if (variants is null || variants.Count == 0 || criteria is null || criteria.Count == 0)
            throw new Exception("Nebyly předány varianty nebo kritéria. Lexikografická metoda je zastavena.");

        variantsToEvaluate = variants;
        criteriaToEvaluate = criteria;

        // Sorts the criteria in place by descending Weight and throws ArgumentException when two
        // weights compare equal.
        MethodHelper.SortCriteriaByOrderWithoutDuplicity(criteriaToEvaluate);
        ChooseTheBestVariants();

        Clean();
    }

    private static void Clean()
    {
        variantsToEvaluate = null;
        criteriaToEvaluate = null;
    }
}
