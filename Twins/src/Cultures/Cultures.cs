/*
 * Declares two culture values, named like culture codes with underscores.
 */
namespace Twins.Cultures
{
    public enum Cultures
    {
        en_US,
        he_IL
    }
}
