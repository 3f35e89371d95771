/*
 * Direction of a criterion: Max prefers larger values and Min smaller ones. The Description
 * attributes carry display texts.
 */
using System.ComponentModel;

namespace MultiCriteriaDecisionMaking.Enums
{
    public enum EnumCriterionGoal
    {
        [Description("Maximalizační kritérium")]
        Max = 0,

        [Description("Minimalizační kritérium")]
        Min = 1,
    }
}
