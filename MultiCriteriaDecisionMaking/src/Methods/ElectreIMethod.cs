using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Methods;

internal static class ElectreIMethod
{
    private static List<Variant>? variantsToEvaluate;
    private static List<Criterion>? criteriaToEvaluate;
    private static double concordanceThreshold;
    private static double discordanceThreshold;
    /// <summary>
    /// Has one extra row past the last variant. FillCriteriaMatrix sums the squares of each column
    /// there, and NormalizeCriteriaMatrix turns that sum into the column's Euclidean norm.
    /// </summary>
    private static double?[,]? criteriaMatrix;
    private static double[,]? matrixConcordance;
    private static double[,]? matrixDiscordance;

    private static int numberOfVariants => variantsToEvaluate?.Count ?? 0;
    private static int numberOfCriteria => criteriaToEvaluate?.Count ?? 0;

    /// <summary>
    /// Copies each variant's value for each criterion into the matrix, using 0 for a null value,
    /// and adds its square to the column's extra row; values 3 and 4 leave 25 there. Throws if a
    /// variant lacks a criterion.
    /// </summary>
    private static void FillCriteriaMatrix(double?[,] criteriaMatrix)
    {
        for (int rowIndex = 0; rowIndex < numberOfVariants; rowIndex++)
        {
            Variant variant = variantsToEvaluate![rowIndex];

            for (int colIndex = 0; colIndex < numberOfCriteria; colIndex++)
            {
                Criterion evaluatedCriterion = criteriaToEvaluate![colIndex];

                if (!variant.TryGetCriterionValue(evaluatedCriterion.Name, out CriterionValue? criterionValue))
                    throw new Exception("Pro variantu se nepovedlo najít kritérium. Metoda ELECTRE I je zastavena.");

                criteriaMatrix[rowIndex, colIndex] = criterionValue!.Value ?? 0;

                if (rowIndex == 0)
                    criteriaMatrix[numberOfVariants, colIndex] = 0;

                criteriaMatrix[numberOfVariants, colIndex] += Math.Pow(criteriaMatrix[rowIndex, colIndex]!.Value, 2);
            }
        }
    }

    /// <summary>
    /// Divides each value by its column norm and multiplies it by the criterion's NormalizedWeight.
    /// For values 3 and 4 the norm is 5, so 3 with weight 0.5 becomes 0.6 × 0.5 = 0.3.
    /// </summary>
    private static void NormalizeCriteriaMatrix(double?[,] criteriaMatrix)
    {
        for (int rowIndex = 0; rowIndex < numberOfVariants; rowIndex++)
        {
            for (int colIndex = 0; colIndex < numberOfCriteria; colIndex++)
            {
                Criterion criterion = criteriaToEvaluate![colIndex];

                // Row 0 of a column is visited before the other rows of that column, so the square
                // root is taken once and before any division uses it.
                if (rowIndex == 0)
                    criteriaMatrix[numberOfVariants, colIndex] = Math.Sqrt(criteriaMatrix[numberOfVariants, colIndex]!.Value);

                double? normilizeValue = criteriaMatrix[rowIndex, colIndex] / criteriaMatrix[numberOfVariants, colIndex];

                criteriaMatrix[rowIndex, colIndex] = normilizeValue * criterion.NormalizedWeight;

                bool isMaximalizing = criterion.Type == Enums.EnumCriterionGoal.Max;

                // The unweighted normalized value is also stored on the variant's CriterionValue.
                // For a criterion that is not maximizing it is stored as 1 minus that value.
                variantsToEvaluate![rowIndex].TryGetCriterionValue(criterion.Name, out CriterionValue? criterionValue);

                criterionValue!.NormalizeWeight = isMaximalizing
                    ? normilizeValue
                    : 1 - normilizeValue;
            }
        }
    }

    /// <summary>
    /// For each ordered pair of distinct variants (a, b), concordance sums the weights of the
    /// criteria where a is at least as good as b. Discordance is the largest difference on criteria
    /// where b is better, divided by the largest difference on any criterion, so it lies between 0
    /// and 1.
    /// </summary>
    private static void SetConcordanceDiscordanceMatrix(double?[,] criteriaMatrix, double[,] matrixConcordance, double[,] matrixDiscordance)
    {
        double? maxAbsoluteDifference, maxNonconcordantDifference;
        double absoluteDifference;

        for (int rowIndex = 0; rowIndex < numberOfVariants; rowIndex++)
        {
            for (int colIndex = 0; colIndex < numberOfVariants; colIndex++)
            {
                if (rowIndex == colIndex)
                    continue;

                maxAbsoluteDifference = null;
                maxNonconcordantDifference = null;

                for (int x = 0; x < numberOfCriteria; x++)
                {
                    absoluteDifference = Math.Abs(criteriaMatrix[rowIndex, x]!.Value - criteriaMatrix[colIndex, x]!.Value);

                    if (maxAbsoluteDifference == null || maxAbsoluteDifference < absoluteDifference)
                        maxAbsoluteDifference = absoluteDifference;

                    // A criterion is concordant when a beats b in the goal's direction, or when
                    // the weighted values differ by less than DOUBLE_DIFFERENCE_LIMIT, so near
                    // ties count for both directions.
                    if ((criteriaToEvaluate![x].Type == Enums.EnumCriterionGoal.Max && criteriaMatrix[rowIndex, x] > criteriaMatrix[colIndex, x])
                        || (criteriaToEvaluate![x].Type != Enums.EnumCriterionGoal.Max && criteriaMatrix[rowIndex, x] < criteriaMatrix[colIndex, x])
                        || absoluteDifference < MethodHelper.DOUBLE_DIFFERENCE_LIMIT)
                    {
                        matrixConcordance[rowIndex, colIndex] += criteriaToEvaluate![x].NormalizedWeight;
                    }
                    else
                    {
                        if (maxNonconcordantDifference == null || maxNonconcordantDifference < absoluteDifference)
                            maxNonconcordantDifference = absoluteDifference;
                    }
                }

                // With no non-concordant criterion the discordance is 0. Otherwise the divisor is
                // at least the tie limit, so it is never zero. Differences of 0.2 and 0.1, where
                // only the 0.1 is non-concordant, give 0.5.
                matrixDiscordance[rowIndex, colIndex] = maxNonconcordantDifference == null
                    ? 0
                    : (double)maxNonconcordantDifference / maxAbsoluteDifference!.Value;
            }
        }
    }

    /// <summary>
    /// Averages the off-diagonal entries over n × (n − 1) cells; zeros are skipped but still count
    /// in the divisor. Three variants with an off-diagonal sum of 3.0 give 0.5.
    /// </summary>
    private static double GetThreshold(double[,] matrix)
    {
        double sum = 0;
        double matrixSize = matrix.GetLength(0);

        for (int rowIndex = 0; rowIndex < matrixSize; rowIndex++)
        {
            for (int colIndex = 0; colIndex < matrixSize; colIndex++)
            {
                if (rowIndex == colIndex || matrix[rowIndex, colIndex] == 0)
                    continue;

                sum += matrix[rowIndex, colIndex];
            }
        }

        return sum / (matrixSize * (matrixSize - 1));
    }

    /// <summary>
    /// a outranks b when concordance is at or above its threshold and discordance at or below its
    /// threshold, both within the tie tolerance. The result holds the variants that outrank at
    /// least one other and are outranked by none, each with EvaluatedWeight set to 1.
    /// </summary>
    private static List<Variant> GetDominantVariants(double[,] matrixConcordance, double[,] matrixDiscordance)
    {
        List<Variant> dominantVariants = new();
        int matrixSize = matrixConcordance.GetLength(0);

        HashSet<int> dominantVariantOrder = new();
        HashSet<int> beingDominatedVariantOrder = new();

        for (int rowIndex = 0; rowIndex < matrixSize; rowIndex++)
        {
            for (int colIndex = 0; colIndex < matrixSize; colIndex++)
            {
                if (rowIndex == colIndex)
                    continue;

                if ((matrixConcordance[rowIndex, colIndex] > concordanceThreshold || Math.Abs(matrixConcordance[rowIndex, colIndex] - concordanceThreshold) < MethodHelper.DOUBLE_DIFFERENCE_LIMIT)
                    && (matrixDiscordance[rowIndex, colIndex] < discordanceThreshold || Math.Abs(matrixDiscordance[rowIndex, colIndex] - discordanceThreshold) < MethodHelper.DOUBLE_DIFFERENCE_LIMIT))
                {
                    dominantVariantOrder.Add(rowIndex);
                    beingDominatedVariantOrder.Add(colIndex);
                }
            }
        }

        dominantVariants = dominantVariantOrder
            .Where(x => !beingDominatedVariantOrder.Contains(x))
            .Select(x => variantsToEvaluate![x])
            .ToList();

        dominantVariants.ForEach(variant => variant.EvaluatedWeight = 1);

        return dominantVariants;
    }

    /// <summary>
    /// Evaluates and sorts variants. If variants are successfully evaluated, variants will be re-assigned
    /// with dominant variants. Else variants stays unchanged. 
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

        // Reset first, so variants left out of the dominant set end with EvaluatedWeight 0.
        variantsToEvaluate.ForEach(x => x.EvaluatedWeight = 0);

        criteriaMatrix = new double?[numberOfVariants + 1, numberOfCriteria];
        matrixConcordance = new double[numberOfVariants, numberOfVariants];
        matrixDiscordance = new double[numberOfVariants, numberOfVariants];

        // Normalization needs the sums of squares from filling, and concordance compares the
        // weighted normalized values.
        FillCriteriaMatrix(criteriaMatrix);
        NormalizeCriteriaMatrix(criteriaMatrix);
        SetConcordanceDiscordanceMatrix(criteriaMatrix, matrixConcordance, matrixDiscordance);

        concordanceThreshold = GetThreshold(matrixConcordance);
        discordanceThreshold = GetThreshold(matrixDiscordance);

        List<Variant> dominantVariants = GetDominantVariants(matrixConcordance, matrixDiscordance);

        // variantsToEvaluate is the caller's list, so its contents are replaced in place. With a
        // single variant there are no pairs, nothing dominates, and the list is left unchanged.
        if (dominantVariants.Count > 0)
        {
            variantsToEvaluate.Clear();
            variantsToEvaluate.AddRange(dominantVariants);
        }

        Clean();
    }

    private static void Clean()
    {
        variantsToEvaluate = null;
        criteriaToEvaluate = null;
        concordanceThreshold = default;
        discordanceThreshold = default;
        criteriaMatrix = null;
        matrixConcordance = null;
        matrixDiscordance = null;
    }
}
