/*
 * Modes a listing editor runs in; the last three apply to templates.
 */
using Main.ViewModel;

namespace Main.Helper
{
    public enum ListingModesEnum
    {
        Create,
        Revise,
        Duplicate,
        Relist,
        SubmitScheduled,
        CreateTemplate,
        ReviseTemplate,
        DuplicateTemplate, 
    }
}
