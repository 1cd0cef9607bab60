/*
 * Whether the product editor is creating a new product or revising one.
 */
namespace Main.Helper
{
    public enum ProductEditorMode
    {
        Create,
        Revise,
    }
}
