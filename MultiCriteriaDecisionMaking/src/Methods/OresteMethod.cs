/*
 * Ranks all variants with the ORESTE procedure and leaves the caller's list sorted from best to
 * worst. Criteria are sorted and given mean ranks. The shared matrix field then passes through
 * three stages: variant ranks per criterion (P), a power-mean blend of those ranks with the
 * criterion ranks (D), and a global rank of every D cell (R). Each stage reads the previous one
 * from the field, so GetMatrixP, GetMatrixD and GetMatrixR must run in that order. The row sums of
 * R are the variant scores, and lower is better.
 */
using MultiCriteriaDecisionMaking.Variants;
using MultiCriteriaDecisionMaking.Criteria;

namespace MultiCriteriaDecisionMaking.Methods;

internal static class OresteMethod
{
    private static List<Variant>? variantsToEvaluate;
    private static List<Criterion>? criteriaToEvaluate;
    private static double[,]? matrix;
    private const int EXPONENT_R = 3;

    private static int numberOfVariants => variantsToEvaluate?.Count ?? 0;
    private static int numberOfCriteria => criteriaToEvaluate?.Count ?? 0;

    /// <summary>
    /// Gives each criterion a mean rank by RawWeight and stores it in NormalizedWeight. Better
    /// counts larger RawWeights, and indifferent counts equal ones plus the criterion itself.
    /// Scanning stops at the first smaller RawWeight, which gives full counts when the list is in
    /// descending RawWeight order. RawWeights 5, 3 and 3 rank as 1, 2.5 and 2.5.
    /// </summary>
    private static void RankSortedCriteria()
    {
        for (int i = 0; i < numberOfCriteria; i++)
        {
            int better = 0;
            int indifferent = 1;

            Criterion evaluatedCriterion = criteriaToEvaluate![i];

            for (int j = 0; j < numberOfCriteria; j++)
            {
                if (i == j)
                    continue;

                Criterion compareCriterion = criteriaToEvaluate[j];

                if (evaluatedCriterion.RawWeight < compareCriterion.RawWeight)
                    better++;

                else if (evaluatedCriterion.RawWeight == compareCriterion.RawWeight)
                    indifferent++;

                else
                    break;
            }

            evaluatedCriterion.NormalizedWeight = GetMeanRank(better, indifferent);
        }
    }

    /// <summary>
    /// Ranks each variant against all others on each criterion according to the criterion's goal,
    /// and tied variants share a mean rank. The rank is also stored on the variant's value,
    /// rescaled as (n − rank) / (n − 1), so rank 1 maps to 1 and rank n to 0. With a single variant
    /// the stored value is 1.
    /// </summary>
    private static double[,] GetMatrixP()
    {
        double[,] matrixP = new double[numberOfVariants, numberOfCriteria];

        for (int j = 0; j < numberOfCriteria; j++)
        {
            string criterionName = criteriaToEvaluate![j].Name;

            for (int i = 0; i < numberOfVariants; i++)
            {
                Variant variant = variantsToEvaluate![i];
                CriterionValue evaluatedVariantValue = variant.GetCriterionValueOrDefault(criterionName);

                int better = 0;
                int indifferent = 1;

                for (int k = 0; k < numberOfVariants; k++)
                {
                    if (i == k)
                        continue;

                    CriterionValue criterionValue = variantsToEvaluate![k].GetCriterionValueOrDefault(criterionName);

                    if (evaluatedVariantValue.Criterion.Type == Enums.EnumCriterionGoal.Max 
                        && evaluatedVariantValue.Value < criterionValue.Value
                        || evaluatedVariantValue.Criterion.Type == Enums.EnumCriterionGoal.Min
                        && evaluatedVariantValue.Value > criterionValue.Value)
                    {
                        better++;
                    }
                    
                    else if (evaluatedVariantValue.Value == criterionValue.Value)
                    {
                        indifferent++;
                    }
                }

                matrixP[i, j] = GetMeanRank(better, indifferent);
                variantsToEvaluate[i].GetCriterionValueOrDefault(criterionName).NormalizeWeight = MethodHelper.SetNormalizeValue(matrixP[i, j], numberOfVariants, 1);
            }
        }

        return matrixP;
    }

    private static double[,] GetMatrixD()
    {
        double[,] matrixP = matrix!;
        double[,] result = new double[numberOfVariants, numberOfCriteria];

        for (int rowIndex = 0; rowIndex < numberOfVariants; rowIndex++)
        {
            for (int colIndex = 0; colIndex < numberOfCriteria; colIndex++)
            {
                // Cube-root mean of cubes with r = 3: variant rank 1 and criterion rank 2 give
                // (0.5 + 4)^(1/3) ≈ 1.651. Rounding to four places lets near-equal distances tie
                // in GetMatrixR.
                result[rowIndex, colIndex] = Math.Round(
                    Math.Pow(
                        0.5 * Math.Pow(matrixP[rowIndex, colIndex], EXPONENT_R) 
                        + 0.5 * Math.Pow(criteriaToEvaluate![colIndex].NormalizedWeight, EXPONENT_R), 
                        1.0 / EXPONENT_R),
                    4);
            }
        }

        return result;
    }

    /// <summary>
    /// Ranks each D cell among all cells of the matrix, not just its row or column, and smaller
    /// distances rank better. Values 1.0, 1.651, 1.651 and 2.0 rank 1, 2.5, 2.5 and 4. The cell
    /// itself counts as one indifferent value.
    /// </summary>
    private static double[,] GetMatrixR() 
    {
        double[,] matrixD = matrix!;
        double[,] result = new double[numberOfVariants, numberOfCriteria];

        for (int rowIndex = 0; rowIndex < numberOfVariants; rowIndex++)
        {
            for (int colIndex = 0; colIndex < numberOfCriteria; colIndex++)
            {
                int numberOfBetterValues = 0;
                int numberOfIndefferentValues = 0;

                matrixD.ForEach(x =>
                {
                    if (matrixD![rowIndex, colIndex] > x)
                        numberOfBetterValues++;
                    
                    else if (matrixD[rowIndex, colIndex] == x)
                        numberOfIndefferentValues++;
                });

                result[rowIndex, colIndex] = GetMeanRank(numberOfBetterValues, numberOfIndefferentValues);
            }
        }

        return result;
    }

    /// <summary>
    /// Rank 1 is best, and tied values share the mean of the positions they occupy. For example, 2
    /// better and 3 indifferent give 2 + 4 / 2 = 4, the mean of 3, 4 and 5. The indifferent count
    /// includes the value itself, so it is at least 1.
    /// </summary>
    private static double GetMeanRank(int numberOfBetterValues, int numberOfIndefferentValues)
    {
        return numberOfIndefferentValues == 1 
            ? 1 + numberOfBetterValues
            : numberOfBetterValues + (1 + numberOfIndefferentValues) / 2.0;
    }

    /// <summary>
    /// A variant's score is the sum of its R ranks, saved as EvaluatedWeight. Sorting in ascending
    /// order puts the best variant first.
    /// </summary>
    private static List<Variant> GetSortedVariants()
    {
        double[,] matrixR = matrix!;
        List<Variant> variantsToReturn = new();

        for (int rowIndex = 0; rowIndex < numberOfVariants; rowIndex++)
        {
            double sum = 0;

            for (int colIndex = 0; colIndex < numberOfCriteria; colIndex++)
            {
                sum += matrixR[rowIndex, colIndex];
            }

            variantsToEvaluate![rowIndex].EvaluatedWeight = sum;
            variantsToReturn.Add(variantsToEvaluate[rowIndex]);
        }

        variantsToReturn.Sort((x, y) => x.EvaluatedWeight!.Value.CompareTo(y.EvaluatedWeight!.Value));

        return variantsToReturn;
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
    public static void EvaluateAndSortVariants(List<Variant> variants, List<Criterion> criteria)
    {
        if (variants is null || variants.Count == 0 || criteria is null || criteria.Count == 0)
            throw new Exception("Nebyly předány varianty nebo kritéria. Oreste metoda je zastavena.");

        variantsToEvaluate = variants;
        criteriaToEvaluate = criteria;

        MethodHelper.SortCriteriaByOrder(criteriaToEvaluate);
        RankSortedCriteria();

        matrix = GetMatrixP();
        matrix = GetMatrixD();
        matrix = GetMatrixR();

        var sortedVariants = GetSortedVariants();

        variants.Clear();
        variants.AddRange(sortedVariants);

        Clean();
    }

    private static void Clean()
    {
        variantsToEvaluate = null;
        criteriaToEvaluate = null;
        matrix = null;
    }
}
