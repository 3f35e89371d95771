/*
 * Saves each criterion's raw weight, measuring flag and either its goal type or its category
 * weights as one semicolon-separated text line, and reads such a file back onto the controller's
 * criteria. Lines come in two shapes that both split into five fields:
 * "name;weight;measuring;;k|v,k|v" for qualitative criteria and "name;weight;measuring;Type;" for
 * the rest. The loader tells the two shapes apart by whether field 4 holds categories.
 */
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Utils;
using System.Text;

namespace MultiCriteriaDecisionMaking.Serialize;

public static class CriteriaWeightsSerialization
{
	/// <summary>
	/// Separates the key|weight pairs inside field 4 of a qualitative line; the loader splits on
	/// the same character.
	/// </summary>
	private const string CATEGORIES_DELIMITER = ",";


	public static void SerializeWeightsOfCriteria(this DecisionController controller, string path)
	{
		var content = new StringBuilder();
		for (var i = 0; i < controller.NumberOfAllPossibleCriteria; i++)
		{
			var criterion = controller.GetCriterionByIndex(i);
			content.Append($"{criterion.Name};{criterion.RawWeight};{criterion.IsMeasuring};");
			if (criterion is QualitativeCriterion qualitativeCriterion)
			{
				// This extra ';' leaves field 3 empty so the categories fall into field 4, the
				// slot the loader reads them from.
				content.Append($";");
				for (var j = 0; j < qualitativeCriterion.Count; j++)
				{
					var category = qualitativeCriterion.GetCategoryByIndex(j);
					content.Append($"{(j == 0 ? string.Empty : CATEGORIES_DELIMITER)}{category.Key}|{category.Value}");
				}
			}
			else
				content.Append($"{criterion.Type};");

			content.Append(Environment.NewLine);
		}

		try
		{
			File.WriteAllText(path, content.ToString());
		}
		catch (Exception ex)
		{
			throw new Exception("Error při ukládání vah kritériím.", ex);
		}

	}

	public static void LoadWeightsOfCriteria(this DecisionController controller, string path)
	{

		try
		{
			// Name x Weight x isMeasuring;  , category key x weight
			foreach (var line in File.ReadLines(path))
			{
				// A qualitative line such as "A;3;True;;x|1,y|2" splits into five parts, with
				// field 3 empty and field 4 holding "x|1,y|2".
				var lineSplitted = line.Split(';');

				var name = lineSplitted[0];
				var weight = double.Parse(lineSplitted[1]);
				var isMeasuring = bool.Parse(lineSplitted[2]);
				// Both line shapes have five fields; a shorter line throws here and, through the
				// outer catch, ends loading.
				var categories = lineSplitted[4];
				var criterion = controller.GetCriterion(name);
				criterion.Weight = weight;
				criterion.IsMeasuring = isMeasuring;

				if (!string.IsNullOrWhiteSpace(categories) && criterion is QualitativeCriterion qualitative)
				{
					var categoriesDeserialize = categories.Split(CATEGORIES_DELIMITER.ToCharArray());

					foreach (var categoryDeserialize in categoriesDeserialize)
					{
						var categoryKeyValue = categoryDeserialize.Split('|');
						// Updates an existing category's weight; if that throws, the category is
						// added with the read weight instead.
						try
						{
							qualitative.SetWeightOfCategory(categoryKeyValue[0], double.Parse(categoryKeyValue[1]));
						}
						catch
						{
							qualitative.TryAddCategory(categoryKeyValue[0], double.Parse(categoryKeyValue[1]));
						}
					}
				}
				else if (!string.IsNullOrWhiteSpace(lineSplitted[3]))
					criterion.Type = lineSplitted[3] == EnumCriterionGoal.Min.ToString() ? EnumCriterionGoal.Min : EnumCriterionGoal.Max;
			}
		}
		catch { }
	}

}
