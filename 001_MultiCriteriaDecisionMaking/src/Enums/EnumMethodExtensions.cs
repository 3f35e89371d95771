/*
 * Classifies the methods: Oreste is ordinal, and every other EnumMethod value falls through to
 * cardinal.
 */
namespace MultiCriteriaDecisionMaking.Enums
{
    public static class EnumMethodExtensions
    {
        public static EnumMethodCategory GetMethodCategory(this EnumMethod value)
        {
            switch (value)
            {
                case EnumMethod.Oreste: return EnumMethodCategory.Ordinal;
                default: return EnumMethodCategory.Cardinal;
            }
        }
    }
}
