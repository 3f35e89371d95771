namespace MultiCriteriaDecisionMaking.Enums
{
    public static class EnumMethodExtensions
    {
        public static EnumMethodCategory GetMethodCategory(this EnumMethod value)
        {
            switch (value)
            {
                case EnumMethod.WSA:
                case EnumMethod.Topsis:
                case EnumMethod.Oreste:
                case EnumMethod.ElectreI:
                    return EnumMethodCategory.Cardinal;
                case EnumMethod.Lexicographic:
                    return EnumMethodCategory.Ordinal;
                // Any other value, such as an undefined cast integer, throws instead of getting a
                // default category.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
