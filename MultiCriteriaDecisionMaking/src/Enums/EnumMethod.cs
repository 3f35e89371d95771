/*
 * Lists the five scoring methods the controller can dispatch, each with a display description, and
 * the two categories that GetMethodCategory assigns to them.
 */
using System.ComponentModel;

namespace MultiCriteriaDecisionMaking.Enums
{
    public enum EnumMethod
    {
        [Description("TOPSIS metoda")]
        Topsis = 0,

        [Description("ELECTRE I metoda")]
        ElectreI = 1,

        [Description("Metoda vážného součtu")]
        WSA = 2,

        [Description("Lexikografická metoda")]
        Lexicographic = 3,

        [Description("ORESTE metoda")]
        Oreste = 4
    }

    public enum EnumMethodCategory
    {
        Ordinal, // Poradová
        Cardinal // Kardinální (využívá vzdálenosti)
    }
}
