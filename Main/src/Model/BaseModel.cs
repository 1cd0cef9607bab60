/*
 * Declares an empty abstract model base type with no members or behavior.
 */
namespace Main.Model
{
    public abstract class BaseModel
    {
    }
}
