namespace MultiCriteriaDecisionMaking.Enums
{
    public static class EnumMethodExtensions
    {
        public static EnumMethodCategory GetMethodCategory(this EnumMethod value)
        {
            switch (value)
            {
                case EnumMethod.WSA:
                case EnumMethod.TOPSIS:
                case EnumMethod.TODIM:
                    return EnumMethodCategory.Cardinal;
                case EnumMethod.PIPRECIA:
                case EnumMethod.ELECTRE:
                    return EnumMethodCategory.Ordinal;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
